/*
 * Enlarges this object uniformly to the scale value whenever both screen dimensions are at most
 * 600 pixels, checking every frame.
 */
using UnityEngine;

public class SmallScreenScale : MonoBehaviour {
	public float scale = 1.23f;
	void Refresh() {
		if (Screen.width <= 600 && Screen.height <= 600) {
			transform.localScale = new Vector3(scale, scale, scale);
		}
	}
	void  Awake() {
		Refresh();
	}
	void Update() {
		Refresh();
	}
}
