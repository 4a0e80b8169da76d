// Plain stand-in of TextMeshPro (not rebuilt): the text component and the font asset this project uses.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro {

	public class TMP_FontAsset : Object { }

	public class TextMeshProUGUI : Graphic {
		public string text;
		public TMP_FontAsset font;
	}
}
