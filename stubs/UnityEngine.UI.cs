// Plain stand-in of Unity's UI components (not rebuilt): only the members this project calls.
namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		public float alpha = 1;

		/// The stand-in sets the alpha at once.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public Image image;
	}

	public class ScrollRect : Behaviour {
		public float verticalNormalizedPosition = 1;
	}
}
