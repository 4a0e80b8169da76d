/*
 * Collects a four-digit code one key at a time, filling one dot image per digit, and checks it
 * according to which screen is live. KeyPadControl forwards digit presses to IncreaseDotNum. On
 * the passcode, picture and settings screens the fourth digit starts a delayed matching coroutine.
 * On Facebook and Twitter it only hides the pad, and FacebookLogIn or TwitterLogIn does the check.
 * Misses shake the camera and clear the dots.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Collections;

public class CodeDots : MonoBehaviour {

	public Image FirstDot, SecondDot, ThirdDot, FourthDot;
	public Sprite FullDot, EmptyDot;

	// These pass codes are for UI
	int passNumForPassCode = 1105;
	int passNumForPassCode2 = 511;
	int passNumForPartition = 4989;
	int passNumForFacebook = 1018;
	int passNumForPicture = 1026;
	int passNumForBluetooth = 1015;
	int passNumForTwitterReset = 2255;

	/// <summary>
	/// dotNum counts the digits entered so far (0 to 4), and tempPassCode accumulates their value.
	/// </summary>
	int dotNum, tempPassCode;
	/// <summary>
	/// Counts wrong Facebook and Twitter codes; each is cleared only when its own code matches.
	/// </summary>
	int facebookFalseNum, twitterFalseNum;

	// Increase dot, 數字輸入
	public void IncreaseDotNum(int num) {
		// This single if covers the whole chain below, so no digit is taken while touch is off.
		// Once dotNum is 4 no branch matches, and further digits are ignored until ResetDots.
		if (GameController.me.IsTouchAvailable)
		if (dotNum == 0) {
			dotNum = 1;
			FirstDot.sprite = FullDot;
			// Digits are weighted by position: entering 3, 0, 7, 2 gives 3000 + 0 + 70 + 2 = 3072,
			// so a leading zero yields a value below 1000.
			tempPassCode = tempPassCode + (num * 1000);
		} else if (dotNum == 1) {
			dotNum = 2;
			SecondDot.sprite = FullDot;
			tempPassCode = tempPassCode + (num * 100);
		} else if (dotNum == 2) {
			dotNum = 3;
			ThirdDot.sprite = FullDot;
			tempPassCode = tempPassCode + (num * 10);
		} else if (dotNum == 3) {
			dotNum = 4;
			FourthDot.sprite = FullDot;
			tempPassCode = tempPassCode + num;

			// Facebook and Twitter only close the pad here and leave the dots filled for the login
			// button to check.
			if (GameController.me.liveScreen == GameController.LiveScreen.PASSCODE) {
				StartCoroutine("MatchTheCode");

			} else if (GameController.me.liveScreen == GameController.LiveScreen.FACEBOOK) {
				KeyPadControl.me.HidePad();

			} else if (GameController.me.liveScreen == GameController.LiveScreen.PICTURE) {
				StartCoroutine("MatchTheCodeForPicture");

			} else if (GameController.me.liveScreen == GameController.LiveScreen.SETTINGS) {
				StartCoroutine("MatchTheCodeForBluetooth");
			}
			else if (GameController.me.liveScreen == GameController.LiveScreen.TWITTER) {
				KeyPadControl.me.HidePad();
			}
		}
	}

	/// <summary>
	/// After a 0.3 s pause, the passcode screen compares against the two codes held by
	/// AchievementControl and against this class's partition code.
	/// </summary>
	IEnumerator MatchTheCode() {
		GameController.me.UpTouchStack();
		yield return new WaitForSeconds(0.3f);
		if (GameController.me.liveScreen == GameController.LiveScreen.PASSCODE &&
			(tempPassCode == AchievementControl.me.passNumForPassCode || tempPassCode == AchievementControl.me.passNumForPassCode2)) {
			GraphicController.me.PassToMainChosen();

		} else if (GameController.me.liveScreen == GameController.LiveScreen.PASSCODE && tempPassCode == passNumForPartition) {
			GraphicController.me.PassToPartitionChosen();

		} else if (GameController.me.liveScreen == GameController.LiveScreen.FACEBOOK && tempPassCode == passNumForFacebook) {
			AchievementControl.me.AchievedOrNot(23, false); // FirstFacebook
			StartCoroutine(FacebookAppControl.me.DismissPassCode());
			ResetDots();
			facebookFalseNum = 0;

		} else if (GameController.me.liveScreen == GameController.LiveScreen.TWITTER && tempPassCode == passNumForTwitterReset && PlayerPrefsControl.me.GetVars("TwitterReseted") == 2) {
			AchievementControl.me.AchievedOrNot(26, false); // FirstTwitter
			StartCoroutine(TwitterAppControl.me.DismissPassCode());
			ResetDots();
			twitterFalseNum = 0;

		} else {
			if (GameController.me.liveScreen == GameController.LiveScreen.PASSCODE) {

			} else if (GameController.me.liveScreen == GameController.LiveScreen.FACEBOOK) {
				ShowHint();
			} else if (GameController.me.liveScreen == GameController.LiveScreen.TWITTER) {
				ShowTwitterHint();
			}

			CameraController.me.shake = 0.2f;
			ResetDots();
		}
		GameController.me.DownTouchStack();
	}

	/// <summary>
	/// On a match the pad hides and, after 0.3 s, touch is turned on before the album opens. A miss
	/// shakes the camera, clears the dots and also hides the pad.
	/// </summary>
	IEnumerator MatchTheCodeForPicture() {
		GameController.me.UpTouchStack();
		yield return new WaitForSeconds(0.5f);
		if (tempPassCode == passNumForPicture) { // PassCodeForPicture
			KeyPadControl.me.HidePad();
			yield return new WaitForSeconds(0.3f);
			ResetDots();
			AchievementControl.me.AchievedOrNot(16, false); // FirstAlbum
			GameController.me.IsTouchAvailable = true;
			PictureAppControl.me.AlbumButtonClicked(2);

		} else {
			CameraController.me.shake = 0.2f;
			yield return new WaitForSeconds(0.2f);
			ResetDots();
			KeyPadControl.me.HidePad();
			yield return new WaitForSeconds(0.3f);
		}
		GameController.me.DownTouchStack();
	}

	IEnumerator MatchTheCodeForBluetooth() {
		GameController.me.UpTouchStack();
		yield return new WaitForSeconds(0.5f);
		if (tempPassCode == passNumForBluetooth || tempPassCode == 175) {
			KeyPadControl.me.HidePad();
			yield return new WaitForSeconds(0.3f);
			ResetDots();
			SettingsControl.me.DeviceConnected();

		} else {
			CameraController.me.shake = 0.2f;
			yield return new WaitForSeconds(0.2f);
			ResetDots();
			KeyPadControl.me.HidePad();
			yield return new WaitForSeconds(0.3f);
		}
		GameController.me.DownTouchStack();
	}

	public void ResetDots() {
		dotNum = 0; tempPassCode = 0;
		FirstDot.sprite = EmptyDot;
		SecondDot.sprite = EmptyDot;
		ThirdDot.sprite = EmptyDot;
		FourthDot.sprite = EmptyDot;
	}

	void ShowHint() {
		// The hint appears on the third miss and again on every later miss, since the counter
		// keeps rising.
		facebookFalseNum ++;
		if (facebookFalseNum >= 3) {
			FacebookAppControl.me.ShowHint();
		}
	}

	// It's for FacebookApp only.
	public void FacebookLogIn() {
		// The typed digits are checked only when the EmailFound value reads 2; otherwise the
		// attempt is rejected with a shake, whatever was entered.
		if (GameController.me.IsTouchAvailable &&
		GameController.me.liveScreen == GameController.LiveScreen.FACEBOOK) {
			KeyPadControl.me.HidePad();
			if (PlayerPrefsControl.me.GetVars("EmailFound") == 2) { // Email account found
				StartCoroutine("MatchTheCode");
			} else {
				CameraController.me.shake = 0.2f;
				ResetDots();
			}
		}
	}

	void ShowTwitterHint() {
		twitterFalseNum ++;
		if (twitterFalseNum >= 3) {
			TwitterAppControl.me.ShowHint();
		}
		// From the fifth miss on, both the hint and the reset option are shown.
		if (twitterFalseNum >= 5) {
			TwitterAppControl.me.ShowReset();
		}
	}

	// It's for Twitter only.
	public void TwitterLogIn() {
		if (GameController.me.IsTouchAvailable &&
			GameController.me.liveScreen == GameController.LiveScreen.TWITTER) {
			KeyPadControl.me.HidePad();
			if (PlayerPrefsControl.me.GetVars("IDFound") == 2) { // ID found
				StartCoroutine("MatchTheCode");
			} else {
				CameraController.me.shake = 0.2f;
				ResetDots();
			}
		}
	}

}
