/*
 * Fills a list of law buttons from localized terms and shows the text of whichever button is
 * pressed, dimming that button while the others stay lit.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;
using TMPro;

public class LawListButton : MonoBehaviour {

	public int EventNum;
	public Button ThisButton;
	public TextMeshProUGUI LawNumberText;
	Laws Content;

	/// <summary>
	/// EventNum is copied from the law; laws built in LawPadControl.Start get the default 0.
	/// </summary>
	public void SetButton(Laws other) {
		Content = other;
		EventNum = other.IntForEvent;
		LawNumberText.text = other.LawNum;
	}

	public void LawNumClicked() {
		if (GameController.me.IsTouchAvailable) {
			// ChangeText restores every button first, so the dimming below applies to this button
			// alone.
			LawPadControl.me.ChangeText(Content);
			LawNumberText.alpha = 0.5f;
			ThisButton.image.CrossFadeAlpha(0, 0.1f, false);
		}
	}

	public void ResetList() {
		ThisButton.image.CrossFadeAlpha(1, 0.1f, false);
		LawNumberText.alpha = 1;
	}
}

public class Laws {

	public string LawNum;
	public string LawContent;
	public int IntForEvent;

	public Laws(string newNum, string newContent, int newEvent = 0) {
		LawNum = newNum;
		LawContent = newContent;
		IntForEvent = newEvent;
	}

}

public class LawPadControl : MonoBehaviour {

	public static LawPadControl me;

	public LawListButton[] LawButtons;
	public TextMeshProUGUI LawText;

	void Awake() { me = this; }

	/// <summary>
	/// Law n takes its number from the term LB_LAW_NUM_n and its content from LB_LAW_n.
	/// </summary>
	void Start() {
		for (int a = 0; a < LawButtons.Length; a ++) {
			// Buttons are numbered from 1 in the terms, so index 0 reads LB_LAW_NUM_1.
			LawButtons[a].SetButton(new Laws(ScriptLocalization.Get("LB_LAW_NUM_" + (a + 1)), ScriptLocalization.Get("LB_LAW_" + (a + 1))));
		}
	}

	public void ChangeText(Laws law) {
		LawText.text = law.LawContent;
		for (int a = 0; a < LawButtons.Length; a ++) {
			LawButtons[a].ResetList();
		}
	}

}
