/*
 * Scales the camera's starting offset by the square of (16/9 ÷ actual aspect) each frame, so a 4:3
 * screen moves it about 1.78 times farther.
 */
using UnityEngine;

public class WeaponCameraAutoPosition : MonoBehaviour {
	public const float fixedRatio = 16f / 9f;
	
	private Vector3 originPos;

	void Awake(){
		originPos = this.transform.localPosition;

		Refresh();
	}

	void Refresh(){
		float r = fixedRatio / ((float)Screen.width / (float)Screen.height);
		this.transform.localPosition = originPos * r * r;
	}

	void Update(){
		Refresh();
	}
}
