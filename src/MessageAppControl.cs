/*
 * Opens the message app, setting the shared live screen and touch flag and showing the under bar,
 * and scrolls its messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageAppControl : MonoBehaviour {

	public static MessageAppControl me;

	public CanvasGroup AppCV;
	public ScrollRect MessageScroll;

	void Awake() { me = this; }

	public void AppStart() {
		AppCV.alpha = 1;
		AppCV.interactable = true;
		AppCV.blocksRaycasts = true;
		GameController.me.liveScreen = GameController.LiveScreen.MESSAGE;
		GameController.me.IsTouchAvailable = true;
		UnderBarControl.me.ShowBar();
	}

	public void ScrollDownToBottom() {
		MessageScroll.verticalNormalizedPosition = 0;
	}

}
