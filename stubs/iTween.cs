// Small working replacement of the iTween tweening library: only the calls this project makes. A tween
// runs linearly over its "time" in the frame loop and ends exactly on its target; "islocal" and the
// ease types are taken as given.
using System;
using System.Collections;
using UnityEngine;

public static class iTween {

	public enum EaseType { easeInOutSine, easeOutBounce }

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int a = 0; a < args.Length; a += 2) table[args[a]] = args[a + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		ScaleTo(target, Hash("scale",scale, "time",time));
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Vector3 from = target.transform.localScale, to = (Vector3)args["scale"];
		FrameLoop.Step(Run((float)args["time"], p => target.transform.localScale = new Vector3(from.x + (to.x - from.x) * p, from.y + (to.y - from.y) * p, from.z + (to.z - from.z) * p)));
	}

	/// Moves the y of localPosition.
	public static void MoveTo(GameObject target, Hashtable args) {
		Vector3 from = target.transform.localPosition;
		float to = (float)args["y"];
		FrameLoop.Step(Run((float)args["time"], p => target.transform.localPosition = new Vector3(from.x, from.y + (to - from.y) * p, from.z)));
	}

	/// Hands each frame's value to the "onupdate" method through SendMessage.
	public static void ValueTo(GameObject target, Hashtable args) {
		float from = (float)args["from"], to = (float)args["to"];
		FrameLoop.Step(Run((float)args["time"], p => target.SendMessage((string)args["onupdate"], from + (to - from) * p)));
	}

	static IEnumerator Run(float time, Action<float> apply) {
		for (float elapsed = 0; elapsed < time; elapsed += Time.deltaTime) {
			apply(elapsed / time);
			yield return null;
		}
		apply(1);
	}
}
