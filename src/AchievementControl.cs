/*
 * Saves 1 under "Achievement" plus a number to mark it earned, and holds the lock screen's two
 * codes.
 */
using UnityEngine;

public class AchievementControl : MonoBehaviour {

	public static AchievementControl me;

	// The lock screen's codes
	public int passNumForPassCode = 1105;
	public int passNumForPassCode2 = 511;

	void Awake() { me = this; }

	public void AchievedOrNot(int num, bool flag) {
		PlayerPrefs.SetInt("Achievement" + num, 1);
	}

}
