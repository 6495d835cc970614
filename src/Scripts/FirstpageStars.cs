/*
 * Cycles through a fixed pool of stars and restarts the next one about every 0.12 to 0.17 seconds.
 */
using UnityEngine;

public class FirstpageStars : MonoBehaviour {

	private const float interval = 0.12f;
	private const float offset = 0.05f;

	public FirstpageStar[] stars;

	private int nowIndex;
	private int total;
	
	private float timer;
	private float time = interval;

	void Awake()
	{
		total = stars.Length;
	}

	void Update () {
		timer += Time.deltaTime;
		if(timer >= time){
			ShowStar();
		}
	}

	void ShowStar()
	{
		stars[nowIndex].Reset();
		timer = 0;
		time = interval + Random.Range(0f, offset);
		// Wraps the index, so after total resets the oldest star is reused.
		nowIndex = (nowIndex+1) % total;
	}
}
