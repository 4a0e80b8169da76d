using UnityEngine;

public class CameraController : MonoBehaviour {

	public static CameraController me;

	// Seconds left to shake
	public float shake;
	Vector3 restPosition;

	void Awake() { me = this; }

	void Start() {
		restPosition = transform.localPosition;
	}

	void Update() {
		if (shake > 0) {
			// Jumps from one side of its place to the other each frame.
			float offset = transform.localPosition.x > restPosition.x ? -0.1f : 0.1f;
			transform.localPosition = new Vector3(restPosition.x + offset, restPosition.y, restPosition.z);
			shake -= Time.deltaTime;
		} else {
			transform.localPosition = restPosition;
		}
	}

}
