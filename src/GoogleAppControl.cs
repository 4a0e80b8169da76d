/*
 * Runs a mock search app: it scales and fades the panel in and out, shows three localized history
 * entries, copies a chosen entry into the search box and may grant achievements depending on a
 * saved value. AppStart and AppStop each start a coroutine whose tweens report alpha back through
 * AppGroupAlpha.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;
using System.Collections;

public class GoogleAppControl : MonoBehaviour {

	public static GoogleAppControl me;

	public CanvasGroup AppCV;
	public TextMeshProUGUI SearchText;
	public TextMeshProUGUI HistoryText1, HistoryText2, HistoryText3;
	public CanvasGroup HistoryCV;
	bool historyIsShown;

	void Awake() { me = this; }

	/// <summary>
	/// The panel starts at 0.7 scale so AppStartIE can grow it to full size; each text takes the
	/// font asset whose resource path is the localized TMP_FONT term.
	/// </summary>
	void Start () {
		transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		SearchText.font = Resources.Load<TMP_FontAsset>(ScriptLocalization.Get("TMP_FONT"));
		HistoryText1.font = Resources.Load<TMP_FontAsset>(ScriptLocalization.Get("TMP_FONT"));
		HistoryText2.font = Resources.Load<TMP_FontAsset>(ScriptLocalization.Get("TMP_FONT"));
		HistoryText3.font = Resources.Load<TMP_FontAsset>(ScriptLocalization.Get("TMP_FONT"));
	}

	///////////////////////////////////// START & END /////////////////////////////////////

	public void AppStart() {
		StartCoroutine("AppStartIE");
	}

	/// <summary>
	/// Clears the search box and hides history before the tween, and only after the 0.3 s tween
	/// marks the Google screen live and turns touch on.
	/// </summary>
	IEnumerator AppStartIE() {
		yield return new WaitForSeconds(0.1f);
		AppCV.interactable = true;
		AppCV.blocksRaycasts = true;
		SearchText.text = string.Empty;
		HistoryCV.alpha = 0;
		HistoryCV.interactable = false;
		HistoryCV.blocksRaycasts = false;
		historyIsShown = false;
		iTween.ScaleTo(gameObject, new Vector3(1,1,1), 0.3f);
		iTween.ValueTo(gameObject, iTween.Hash("from",AppCV.alpha, "to",1f, "time",0.3f, "onupdate","AppGroupAlpha"));
		yield return new WaitForSeconds(0.3f);
		GameController.me.liveScreen = GameController.LiveScreen.GOOGLE;
		GameController.me.IsTouchAvailable = true;
		UnderBarControl.me.ShowBar();
	}

	public void AppStop() {
		StartCoroutine("AppStopIE");
	}

	/// <summary>
	/// Touch is cut at once, but the panel keeps catching raycasts until the 0.3 s tween ends.
	/// </summary>
	IEnumerator AppStopIE() {
		GameController.me.IsTouchAvailable = false;
		iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3(0.7f,0.7f,0.7f), "time",0.3f, "easetype",iTween.EaseType.easeInOutSine));
		iTween.ValueTo(gameObject, iTween.Hash("from",AppCV.alpha, "to",0f, "time",0.2f, "onupdate","AppGroupAlpha"));
		UnderBarControl.me.HideBar();
		KeyPadControl.me.HidePad();
		yield return new WaitForSeconds(0.3f);
		AppCV.interactable = false;
		AppCV.blocksRaycasts = false;
	}

	void AppGroupAlpha(float alpha) { AppCV.alpha = alpha; }

	///////////////////////////////////// SEARCH /////////////////////////////////////

	public void ShowHistory() {
		HistoryText1.text = ScriptLocalization.Get("LB_GOOGLE_2_1");
		HistoryText2.text = ScriptLocalization.Get("LB_GOOGLE_2_2");
		HistoryText3.text = ScriptLocalization.Get("LB_GOOGLE_2_3");
		HistoryCV.alpha = 1;
		HistoryCV.interactable = true;
		HistoryCV.blocksRaycasts = true;
		historyIsShown = true;
	}

	/// <summary>
	/// Any num other than 1 or 2 picks the third entry. A pick grants an achievement only while
	/// TerrorEvidence reads 1: achievement 0 for the first two entries, 9 for the third.
	/// </summary>
	public void ChangeSearchText(int num) {
		if (num == 1) {
			SearchText.text = HistoryText1.text;
			if (PlayerPrefsControl.me.GetVars("TerrorEvidence") == 1) {
				AchievementControl.me.AchievedOrNot(0, false);
			}
		} else if (num == 2) {
			SearchText.text = HistoryText2.text;
			if (PlayerPrefsControl.me.GetVars("TerrorEvidence") == 1) {
				AchievementControl.me.AchievedOrNot(0, false);
			}
		} else {
			SearchText.text = HistoryText3.text;
			if (PlayerPrefsControl.me.GetVars("TerrorEvidence") == 1) {
				AchievementControl.me.AchievedOrNot(9, false);
			}
		}
	}

	public void SearchButtonClicked() {
		if (GameController.me.IsTouchAvailable) {
			// An empty box skips the popup, yet the history list is hidden either way.
			if (SearchText.text != string.Empty) {
				AlarmControl.me.PopUp(ScriptLocalization.Get("LB_GOOGLE_1"));
				// WebSearched
			}
			HistoryCV.alpha = 0;
			HistoryCV.interactable = false;
			HistoryCV.blocksRaycasts = false;
			historyIsShown = false;
		}
	}

}
