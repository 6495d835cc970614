/*
 * Replays a set of UI tweens on a repeating timer: once the accumulated real-time delta exceeds
 * interval, each tween is reset and played forward and its sprite is set to transparent white.
 */
using UnityEngine;

public class FireIndicator : IgnoreTimeScale
{
	public UITweener[] tweens;

	public float interval;

	private float counter;

	private Color blank;

	public FireIndicator()
	{
	}

	private void Awake()
	{
		this.tweens = Helper.GetComponents<UITweener>(base.gameObject);
		// Starting the counter at interval makes the first Update with a positive delta replay the
		// tweens immediately, rather than after one full interval.
		this.counter = this.interval;
		this.blank = new Color(1f, 1f, 1f, 0f);
		for (int i = 0; i < this.tweens.Length; i++)
		{
			this.tweens[i].GetComponent<UISprite>().color = this.blank;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		base.UpdateRealTimeDelta();
		this.counter += this.realTimeDelta;
		if (this.counter > this.interval)
		{
			this.counter = 0f;
			for (int i = 0; i < this.tweens.Length; i++)
			{
				this.tweens[i].ResetFactor();
				this.tweens[i].ResetStart();
				this.tweens[i].Play(true);
				this.tweens[i].GetComponent<UISprite>().color = this.blank;
			}
		}
	}
}
