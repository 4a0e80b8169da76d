/*
 * Opens the picture app and shows an album, remembering its number in OpenedAlbum.
 */
using UnityEngine;

public class PictureAppControl : MonoBehaviour {

	public static PictureAppControl me;

	public CanvasGroup AppCV, AlbumCV;
	public int OpenedAlbum;

	void Awake() { me = this; }

	public void AppStart() {
		AppCV.alpha = 1;
		AppCV.interactable = true;
		AppCV.blocksRaycasts = true;
		GameController.me.liveScreen = GameController.LiveScreen.PICTURE;
		GameController.me.IsTouchAvailable = true;
		UnderBarControl.me.ShowBar();
	}

	public void AlbumButtonClicked(int num) {
		// Taps while touch is held by GameController are dropped, leaving OpenedAlbum and the
		// album panel unchanged.
		if (GameController.me.IsTouchAvailable) {
			OpenedAlbum = num;
			AlbumCV.alpha = 1;
			AlbumCV.interactable = true;
			AlbumCV.blocksRaycasts = true;
		}
	}

}
