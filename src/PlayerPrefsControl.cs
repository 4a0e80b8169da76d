/*
 * Reads a saved int by name, giving 0 when none is saved.
 */
using UnityEngine;

public class PlayerPrefsControl : MonoBehaviour {

	public static PlayerPrefsControl me;

	void Awake() { me = this; }

	public int GetVars(string name) {
		return PlayerPrefs.GetInt(name, 0);
	}

}
