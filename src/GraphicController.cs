/*
 * Leaves the lock screen for the main or the partition screen, hiding the pass code panel and
 * recording the new screen as GameController's live screen.
 */
using UnityEngine;

public class GraphicController : MonoBehaviour {

	public static GraphicController me;

	public CanvasGroup PassCodeCV, MainCV, PartitionCV;

	void Awake() { me = this; }

	public void PassToMainChosen() {
		PassTo(MainCV, GameController.LiveScreen.MAIN);
	}

	public void PassToPartitionChosen() {
		PassTo(PartitionCV, GameController.LiveScreen.PARTITION);
	}

	/// <summary>
	/// Alpha, interactable and blocksRaycasts change together, so the hidden panel also stops
	/// catching touches.
	/// </summary>
	void PassTo(CanvasGroup screenCV, GameController.LiveScreen screen) {
		PassCodeCV.alpha = 0;
		PassCodeCV.interactable = false;
		PassCodeCV.blocksRaycasts = false;
		screenCV.alpha = 1;
		screenCV.interactable = true;
		screenCV.blocksRaycasts = true;
		GameController.me.liveScreen = screen;
	}

}
