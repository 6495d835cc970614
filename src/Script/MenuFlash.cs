/*
 * Plays a brief flash on a UISprite: after Show, each frame squashes its height from 500 to 0.01
 * while fading alpha toward 0.8, then deactivates the object.
 */
using UnityEngine;

public class MenuFlash : MonoBehaviour {
	
	private float scaleTime = .2f;
	private float[] alphaTimes = new float[] { 0, 0.2f};
	
	private static Vector3 scaleStart = new Vector3 (1500, 500, 1);
	private static Vector3 scaleEnd = new Vector3 (1500, .01f, 1);
	private const float alphaMax = 0.8f;
	private const float alphaMin = 0f;
	
	private UISprite sprite;
	
	private float timer = 0;
	
	private void Awake(){
		sprite = GetComponent<UISprite> ();
	}
	
	public void Show(){
		gameObject.SetActive (true);
		timer = 0;
	}
	
	private void Update(){
		timer += Time.smoothDeltaTime;
		
		float scaleFactor = Mathf.Min(1, timer / scaleTime);
		// Eases the factor so the motion starts and ends slowly: 0.25 becomes about 0.09, while 0,
		// 0.5 and 1 are unchanged.
		scaleFactor -= (Mathf.Sin(scaleFactor * 2 * Mathf.PI)/(2 * Mathf.PI));
		transform.localScale = Vector3.Lerp(scaleStart, scaleEnd, scaleFactor);
		
		float lastTime = 1;
		bool lastUp = true;
		// With the times {0, 0.2}, alpha ramps from 0 to 0.8 over the first 0.2 s and then holds.
		for (int i=0; i<alphaTimes.Length; i++) {
			lastUp = !lastUp;
			if (timer < alphaTimes[i]) {
				lastTime = (timer - alphaTimes[i-1]) / (alphaTimes[i] - alphaTimes[i-1]);
				break;
			}
		}
		
		float alpha = alphaMax;
		if (lastUp) {
			alpha = Mathf.Lerp(alphaMin, alphaMax, lastTime);
		} else {
			alpha = Mathf.Lerp(alphaMax, alphaMin, lastTime);
		}
		sprite.alpha = alpha;
		
		if(scaleFactor >= 1){
			ShowEnd();
		}
	}
	
	public void ShowEnd(){
		gameObject.SetActive(false);
	}
}
