/*
 * Shows or hides the bottom bar, switching its alpha, input and raycast blocking together so a
 * hidden bar catches no touches.
 */
using UnityEngine;

public class UnderBarControl : MonoBehaviour {

	public static UnderBarControl me;

	public CanvasGroup BarCV;

	void Awake() { me = this; }

	public void ShowBar() {
		BarCV.alpha = 1;
		BarCV.interactable = true;
		BarCV.blocksRaycasts = true;
	}

	public void HideBar() {
		BarCV.alpha = 0;
		BarCV.interactable = false;
		BarCV.blocksRaycasts = false;
	}

}
