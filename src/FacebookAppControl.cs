/*
 * Opens the Facebook app screen, setting GameController's shared live screen and touch flag and
 * showing the under bar, and shows its hint panel or fades out its pass code panel through an
 * iTween value tween.
 */
using UnityEngine;
using System.Collections;

public class FacebookAppControl : MonoBehaviour {

	public static FacebookAppControl me;

	public CanvasGroup AppCV, PassCodeCV, HintCV;

	void Awake() { me = this; }

	public void AppStart() {
		AppCV.alpha = 1;
		AppCV.interactable = true;
		AppCV.blocksRaycasts = true;
		GameController.me.liveScreen = GameController.LiveScreen.FACEBOOK;
		GameController.me.IsTouchAvailable = true;
		UnderBarControl.me.ShowBar();
	}

	/// <summary>
	/// The pass code panel fades out over 0.3 s and stops taking input once it is gone.
	/// </summary>
	public IEnumerator DismissPassCode() {
		iTween.ValueTo(gameObject, iTween.Hash("from",PassCodeCV.alpha, "to",0f, "time",0.3f, "onupdate","PassCodeGroupAlpha"));
		yield return new WaitForSeconds(0.3f);
		PassCodeCV.interactable = false;
		PassCodeCV.blocksRaycasts = false;
	}

	/// <summary>
	/// Reached only by name, as the tween's onupdate method through SendMessage, so renaming it
	/// stops the fade.
	/// </summary>
	void PassCodeGroupAlpha(float alpha) { PassCodeCV.alpha = alpha; }

	public void ShowHint() {
		HintCV.alpha = 1;
		HintCV.interactable = true;
		HintCV.blocksRaycasts = true;
	}

}
