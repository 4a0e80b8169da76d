using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController me;

	public enum LiveScreen { PASSCODE, MAIN, PARTITION, MESSAGE, PICTURE, SETTINGS, GOOGLE, FACEBOOK, TWITTER }
	public LiveScreen liveScreen = LiveScreen.PASSCODE;
	public bool IsTouchAvailable = true;
	int touchStack;

	void Awake() { me = this; }

	/// <summary>
	/// Each hold turns touch off; touch comes back only when every hold has been dropped.
	/// </summary>
	public void UpTouchStack() {
		touchStack ++;
		IsTouchAvailable = false;
	}

	public void DownTouchStack() {
		touchStack --;
		if (touchStack == 0) {
			IsTouchAvailable = true;
		}
	}

}
