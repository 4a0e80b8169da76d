/*
 * Shows a pop-up by setting its text and making its canvas group visible and able to take touches.
 */
using UnityEngine;
using TMPro;

public class AlarmControl : MonoBehaviour {

	public static AlarmControl me;

	public CanvasGroup PopUpCV;
	public TextMeshProUGUI PopUpText;

	void Awake() { me = this; }

	public void PopUp(string text) {
		PopUpText.text = text;
		PopUpCV.alpha = 1;
		PopUpCV.interactable = true;
		PopUpCV.blocksRaycasts = true;
	}

}
