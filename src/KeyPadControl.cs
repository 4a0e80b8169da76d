/*
 * Drives a sliding keypad with two modes: a numeric pad whose digits go to the CodeDots of the
 * live screen, and a two-choice reply panel for messages. ShowPad picks the panel for the live
 * screen and starts ShowPadNow, which slides the pad up, fades it in and, on the message screen,
 * shrinks the message area. HidePadNow reverses this and hides every panel. Reply choices are kept
 * in PendingList, keyed by number, so ShowPendingChoose can reopen them until MessageButtonClicked
 * sends one and removes them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds one unanswered reply choice: the contact, the number used as its lookup key, and the two
/// offered texts.
/// </summary>
public class PendingMessage {
	public string Name, Number, FirstMessage, SecondMessage;

	public PendingMessage(string newName, string newNumber, string newFirst, string newSecond) {
		Name = newName;
		Number = newNumber;
		FirstMessage = newFirst;
		SecondMessage = newSecond;
	}
}

public class KeyPadControl : MonoBehaviour {

	public static KeyPadControl me;

	public CanvasGroup KeyPadCV;
	/// <summary>
	/// Set true before the first yield of ShowPadNow and false only after HidePadNow's 0.3 s wait,
	/// so overlapping show or hide calls do nothing.
	/// </summary>
	bool padIsShown;
	public RectTransform MessageDetailRect;

	// Message Mode
	public CanvasGroup MessageChooseCV;
	public Button PictureButton, MessageButton;
	public TextMeshProUGUI Text1, Text2;
	public Image ChosenCircle;
	public Image BeforeBackground;
	public TextMeshProUGUI TextBefore;
	string nameOfRecipient, numberOfRecipient, contentText;
	/// <summary>
	/// 0 means no reply is picked yet; 1 or 2 names the picked text.
	/// </summary>
	int chosenIndex = 0;

	// Passcode Mode
	public CanvasGroup PassCodeNumCV;
	public CodeDots FacebookCodeDots;
	public CanvasGroup LockBack;
	public CodeDots PictureCodeDots;
	public CodeDots BluetoothCodeDots;
	public CodeDots TwitterCodeDots;

	public List<PendingMessage> PendingList = new List<PendingMessage>();

	void Awake() {	me = this; }

	///////////////////////////////////// FOR MORE INFO /////////////////////////////////////

	public void UpdateChooseInfo(string mName, string mNumber, string mFirstMessage, string mSecondMessage) {
		nameOfRecipient = mName;
		numberOfRecipient = mNumber;
		Text1.text = mFirstMessage;
		Text2.text = mSecondMessage;
		ChosenCircle.CrossFadeAlpha(0, 0, false);
		PictureButton.interactable = false;
		MessageButton.interactable = false;
		// Each call appends, so the same number can have several entries in the list.
		PendingList.Add(new PendingMessage(mName, mNumber, mFirstMessage, mSecondMessage));
		ShowPad();
	}

	public void ShowPendingChoose(string mNumber) {
		// Every entry with a matching number is applied in turn, so the last one wins; an unknown
		// number leaves the pad untouched.
		for (int a = 0; a < PendingList.Count; a ++) {
			if (PendingList[a].Number == mNumber) {
				nameOfRecipient = PendingList[a].Name;
				numberOfRecipient = PendingList[a].Number;
				Text1.text = PendingList[a].FirstMessage;
				Text2.text = PendingList[a].SecondMessage;
				ChosenCircle.CrossFadeAlpha(0, 0, false);
				PictureButton.interactable = false;
				MessageButton.interactable = false;
				ShowPad();
			}
		}
	}

	///////////////////////////////////// FOR MESSAGES /////////////////////////////////////

	public void TextButtonClicked(int num) { // 1 or 2
		if (GameController.me.IsTouchAvailable) {
			StartCoroutine("MoveChosenImage", num);
		}
	}

	/// <summary>
	/// Picking the current choice does nothing. Otherwise touch is off while the circle, if it
	/// marked the other row, fades out, moves to the picked row and fades back in; only then does
	/// the send button unlock.
	/// </summary>
	IEnumerator MoveChosenImage(int num) {
		if (num != chosenIndex) {
			GameController.me.IsTouchAvailable = false;
			// For the first time
			if (num == 1) {
				if (chosenIndex == 2) {
					ChosenCircle.CrossFadeAlpha(0, 0.2f, true);
					yield return new WaitForSeconds(0.2f);
				}
				// -53 and -92.5 are the circle's anchored y positions for the first and second
				// rows.
				ChosenCircle.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -53f);
				contentText = Text1.text;
			} else {
				if (chosenIndex == 1) {
					ChosenCircle.CrossFadeAlpha(0, 0.2f, true);
					yield return new WaitForSeconds(0.2f);
				}
				ChosenCircle.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -92.5f);
				contentText = Text2.text;
			}
			ChosenCircle.CrossFadeAlpha(1, 0.2f, true);
			yield return new WaitForSeconds(0.2f);
			chosenIndex = num;
			MessageButton.interactable = true;
			GameController.me.IsTouchAvailable = true;
		}
	}

	public void MessageButtonClicked() {
		if (GameController.me.IsTouchAvailable) {
			MessageButton.interactable = false;
			//Save data
			if (PlayerPrefs.GetInt("SMSfromTom1On", 0) == 1 && PlayerPrefs.GetInt("SMSfromTom1Over", 0) == 0) {
				PlayerPrefs.SetInt("SMSfromTom1Over", 1);
				PlayerPrefs.SetInt("ChosenTomAnswer", chosenIndex);
			} else if (PlayerPrefs.GetInt("SMSfromTom2On", 0) == 1 && PlayerPrefs.GetInt("SMSfromTom2Over", 0) == 0) {
				PlayerPrefs.SetInt("SMSfromTom2Over", 1);
				PlayerPrefs.SetInt("ChosenTomAnswer2", chosenIndex);
			}

			// Remove Pending chat
			for (int a = 0; a < PendingList.Count; a ++) {
				if (PendingList[a].Number == numberOfRecipient) {
					PendingList.RemoveAt(a);
					// Steps back after RemoveAt so the element shifted into this slot is checked
					// too.
					a --;
					Debug.Log("Removed pending list of " + numberOfRecipient);
				}
			}
			chosenIndex = 0;
			HidePad();
		}
	}

	public void StatusOfBeforeBack() {
		BeforeBackground.enabled = false;
		TextBefore.enabled = false;
	}

	/// <summary>
	/// Fades only when the pad is up, then restores full alpha instantly and disables both graphics
	/// so they reappear opaque when enabled again.
	/// </summary>
	public IEnumerator BeforeBackDisappear() {
		if (padIsShown) {
			BeforeBackground.CrossFadeAlpha(0, 0.3f, false);
			TextBefore.CrossFadeAlpha(0, 0.3f, false);
			yield return new WaitForSeconds(0.3f);
		}
		BeforeBackground.CrossFadeAlpha(1, 0, false);
		TextBefore.CrossFadeAlpha(1, 0, false);
		BeforeBackground.enabled = false;
		TextBefore.enabled = false;
		yield return new WaitForSeconds(0);
	}

	/// <summary>
	/// iTween onupdate target: each frame sets the message area height and scrolls the conversation
	/// to its end.
	/// </summary>
	void RectHeight(float height) {
		MessageDetailRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
		MessageAppControl.me.ScrollDownToBottom();
	}

	///////////////////////////////////// FOR PASSCODE OR NUMBER /////////////////////////////////////

	public void NumberButtonClicked(int num) {
		if (GameController.me.IsTouchAvailable) {
			// Screens not listed, the passcode screen among them, ignore these presses.
			switch (GameController.me.liveScreen) {
				case GameController.LiveScreen.FACEBOOK:	FacebookCodeDots.IncreaseDotNum(num); 		break;
				case GameController.LiveScreen.PICTURE:		PictureCodeDots.IncreaseDotNum(num); 		break;
				case GameController.LiveScreen.SETTINGS:	BluetoothCodeDots.IncreaseDotNum(num); 		break;
				case GameController.LiveScreen.TWITTER:		TwitterCodeDots.IncreaseDotNum(num); 		break;
			}
		}
	}

	///////////////////////////////////// SHOW & HIDE /////////////////////////////////////

	public void ShowPad() {
		// The chosen panel is set before the slide; ShowPadNow does nothing if the pad is already
		// up, so this can change panels on a shown pad.
		if (GameController.me.liveScreen == GameController.LiveScreen.FACEBOOK ||
			GameController.me.liveScreen == GameController.LiveScreen.SETTINGS ||
			GameController.me.liveScreen == GameController.LiveScreen.TWITTER) {
			PassCodeNumCV.alpha = 1;
			PassCodeNumCV.interactable = true;
			PassCodeNumCV.blocksRaycasts = true;
		} else if (GameController.me.liveScreen == GameController.LiveScreen.MESSAGE) {
			MessageChooseCV.alpha = 1;
			MessageChooseCV.interactable = true;
			MessageChooseCV.blocksRaycasts = true;
			StatusOfBeforeBack();
		} else if (GameController.me.liveScreen == GameController.LiveScreen.PICTURE) {
			PassCodeNumCV.alpha = 1;
			PassCodeNumCV.interactable = true;
			PassCodeNumCV.blocksRaycasts = true;
			LockBack.alpha = 1;
			LockBack.interactable = true;
			LockBack.blocksRaycasts = true;
		}
		StartCoroutine("ShowPadNow");
	}

	public void HidePad() {
		StartCoroutine("HidePadNow");
	}

	/// <summary>
	/// Paired UpTouchStack and DownTouchStack calls bracket the 0.3 s slide. On the message screen
	/// the message area shrinks to 138 to make room; on the picture screen the lock backing drops
	/// in with a bounce.
	/// </summary>
	IEnumerator ShowPadNow() {
		if (!padIsShown) {
			GameController.me.UpTouchStack();
			padIsShown = true;
			KeyPadCV.interactable = true;
			KeyPadCV.blocksRaycasts = true;
			iTween.MoveTo(gameObject, iTween.Hash("y",0f, "islocal",true, "time",0.3f, "easetype",iTween.EaseType.easeInOutSine));
			iTween.ValueTo(gameObject, iTween.Hash("from",KeyPadCV.alpha, "to",1f, "time",0.3f, "onupdate","KeyPadGroupAlpha"));
			if (GameController.me.liveScreen == GameController.LiveScreen.MESSAGE) {
				iTween.ValueTo(gameObject, iTween.Hash("from",MessageDetailRect.sizeDelta.y, "to",138f, "time",0.3f, "onupdate","RectHeight"));
			}
			if (GameController.me.liveScreen == GameController.LiveScreen.PICTURE) {
				iTween.MoveTo(LockBack.gameObject, iTween.Hash("y",38.5f, "islocal",true, "time",0.7f, "easetype",iTween.EaseType.easeOutBounce));
			}
			yield return new WaitForSeconds(0.3f);
			GameController.me.DownTouchStack();
		}
	}

	/// <summary>
	/// Slides the pad to local y -122 and, after the tween, hides all three panels whatever the
	/// screen, so the next ShowPad starts from a clean state.
	/// </summary>
	IEnumerator HidePadNow() {
		if (padIsShown) {
			GameController.me.UpTouchStack();
			iTween.MoveTo(gameObject, iTween.Hash("y",-122f, "islocal",true, "time",0.3f, "easetype",iTween.EaseType.easeInOutSine));
			iTween.ValueTo(gameObject, iTween.Hash("from",KeyPadCV.alpha, "to",0f, "time",0.3f, "onupdate","KeyPadGroupAlpha"));
			if (GameController.me.liveScreen == GameController.LiveScreen.MESSAGE) {
				iTween.ValueTo(gameObject, iTween.Hash("from",MessageDetailRect.sizeDelta.y, "to",241f, "time",0.3f, "onupdate","RectHeight"));
			}
			if (GameController.me.liveScreen == GameController.LiveScreen.PICTURE) {
				iTween.MoveTo(LockBack.gameObject, iTween.Hash("y",324.5f, "islocal",true, "time",0.3f));
			}
			yield return new WaitForSeconds(0.3f);
			KeyPadCV.interactable = false;
			KeyPadCV.blocksRaycasts = false;
			padIsShown = false;
			PassCodeNumCV.alpha = 0;
			PassCodeNumCV.interactable = false;
			PassCodeNumCV.blocksRaycasts = false;
			MessageChooseCV.alpha = 0;
			MessageChooseCV.interactable = false;
			MessageChooseCV.blocksRaycasts = false;
			LockBack.alpha = 0;
			LockBack.interactable = false;
			LockBack.blocksRaycasts = false;
			GameController.me.DownTouchStack();
		}
	}

	void KeyPadGroupAlpha(float alpha) { KeyPadCV.alpha = alpha; }

}
