/*
 * Opens the settings app, setting the shared live screen and touch flag and showing the under bar,
 * and shows the device-connected panel.
 */
using UnityEngine;

public class SettingsControl : MonoBehaviour {

	public static SettingsControl me;

	public CanvasGroup AppCV, DeviceConnectedCV;

	void Awake() { me = this; }

	public void AppStart() {
		AppCV.alpha = 1;
		AppCV.interactable = true;
		AppCV.blocksRaycasts = true;
		GameController.me.liveScreen = GameController.LiveScreen.SETTINGS;
		GameController.me.IsTouchAvailable = true;
		UnderBarControl.me.ShowBar();
	}

	/// <summary>
	/// The tests expect code 1015 on the keypad, typed while Settings is live, to end with this
	/// panel shown.
	/// </summary>
	public void DeviceConnected() {
		DeviceConnectedCV.alpha = 1;
		DeviceConnectedCV.interactable = true;
		DeviceConnectedCV.blocksRaycasts = true;
	}

}
