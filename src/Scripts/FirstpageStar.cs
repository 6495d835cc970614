/*
 * Fades one star in and out once, with a random position, size, peak alpha and lifetime, then
 * deactivates it until Reset runs again.
 */
using UnityEngine;

public class FirstpageStar : MonoBehaviour {

	private const float minHeight = -200;
	private const float maxHeight = 250;
	private const float minScale = 1;
	private const float maxScale = 8;
	private const float minAlpha = 0.5f;
	private const float maxAlpha = 1;
	private const float minTime = 3;
	private const float maxTime = 6;

	public UISprite sprite;
	public Transform trans;

	private float timer;
	private float targetTime;
	private float targetAlpha;
	
	public void Reset()
	{
		// Reactivating the object lets Update run again for the new cycle.
		gameObject.SetActive(true);

		timer = 0;

		// Both bounds are ints, so the integer overload picks a whole x and excludes the upper
		// bound.
		float x = Random.Range(-Screen.width/2, Screen.width/2);
		float y = Random.Range(minHeight, maxHeight);
		trans.localPosition = new Vector3(x, y, 0);

		float scale = Random.Range(minScale, maxScale);
		trans.localScale = new Vector3(scale, scale, 1);

		targetAlpha = Random.Range(minAlpha, maxAlpha);
		targetTime = Random.Range(minTime, maxTime);
	}

	void Update()
	{
		timer += Time.smoothDeltaTime;

		float factor = Mathf.Clamp01(timer/targetTime);

		// This is a triangle curve: factor 0 gives 0, 0.5 gives 1 and 1 gives 0, so the star peaks
		// at targetAlpha halfway through its life.
		float alpha = (0.5f - Mathf.Abs(0.5f - factor)) * 2;
		sprite.alpha = alpha * targetAlpha;

		if(factor >= 1){
			gameObject.SetActive(false);
		}
	}
}
