/*
 * Cycles a fog sprite through sleep, fade-in, hold and fade-out states. On each appearance it
 * picks a fresh mist image region and tweens the sprite horizontally within ±126 units. When
 * isFirstShowTag is set, the first appearance starts fully visible at a random point, and its
 * lifetime is cut to match the remaining travel.
 */
using System;

using UnityEngine;

public class FogItemControl : MonoBehaviour
{
	private TweenPosition tween;

	public Color color;

	private float timeCount;

	public CShowDismissState state;

	private float distance = 126f;

	public bool isFirstShowTag;

	private bool isFirstShowUsed;

	public float timeToLive;

	private float currentLiveTime;

	private Sprite sprite;

	public float sleepTime;

	public FogItemControl()
	{
	}

	private void Awake()
	{
		// The sprite starts in Dismiss with alpha 0. The first Show happens once the inspector-set
		// sleepTime runs out.
		this.color = Color.white;
		this.tween = base.GetComponent<TweenPosition>();
		this.sprite = base.GetComponent<Sprite>();
		this.state = CShowDismissState.Dismiss;
		this.color.a = 0f;
		this.sprite.SetColor(this.color.r, this.color.g, this.color.b, this.color.a);
	}

	public void Show()
	{
		this.sprite.SetImageRegion(InGameRoot.instance.mistLevel.GetMistRegion());
		this.currentLiveTime = this.timeToLive;
		bool isFirstShow = false;
		if (this.isFirstShowTag && !this.isFirstShowUsed)
		{
			isFirstShow = true;
			this.isFirstShowUsed = true;
		}
		if (isFirstShow)
		{
			this.color.a = 1f;
			float startX = UnityEngine.Random.Range(-0.7f * this.distance, 0.7f * this.distance);
			// This keeps the speed of a full crossing. Example: with startX = 0, |0 - 126| / 252
			// gives 0.5, so the tween takes half of timeToLive.
			float duration = this.timeToLive * Mathf.Abs(startX - this.distance) / (2f * this.distance);
			this.tween.from = startX * Vector3.right;
			this.tween.to = Vector3.right * this.distance;
			this.tween.duration = duration;
			this.tween.ResetPlay();
			this.tween.ResetFactor();
			this.tween.Play(true);
			// Alpha is already 1 here, so the Showing state switches to Show on the very next
			// frame.
			this.currentLiveTime = duration;
		}
		else
		{
			this.tween.from = Vector3.left * this.distance * UnityEngine.Random.Range(0.7f, 1f);
			this.tween.to = Vector3.right * this.distance * UnityEngine.Random.Range(0.7f, 1f);
			this.tween.duration = this.timeToLive;
			this.tween.ResetPlay();
			this.tween.ResetFactor();
			this.tween.Play(true);
		}
	}

	private void Update()
	{
		if (this.state != CShowDismissState.Dismissing)
		{
			if (this.state != CShowDismissState.Showing)
			{
				if (this.state != CShowDismissState.Dismiss)
				{
					if (this.state == CShowDismissState.Show)
					{
						this.currentLiveTime -= Time.deltaTime;
						// The fade-out starts when 2 s of life remain.
						if (this.currentLiveTime < 2f)
						{
							this.state = CShowDismissState.Dismissing;
						}
					}
				}
				else
				{
					this.sleepTime -= Time.deltaTime;
					if (this.sleepTime < 0f)
					{
						this.Show();
						this.state = CShowDismissState.Showing;
					}
				}
			}
			else
			{
				this.currentLiveTime -= Time.deltaTime;
				// Alpha rises at 1 per second, so the fade-in lasts about 1 s.
				this.color.a = this.color.a + Time.deltaTime;
				if (this.color.a > 1f)
				{
					this.state = CShowDismissState.Show;
					this.color.a = 1f;
				}
			}
		}
		else
		{
			this.currentLiveTime -= Time.deltaTime;
			// Alpha = remaining life / 2, which goes from 1 to 0 over the final 2 s.
			this.color.a = this.currentLiveTime / 2f;
			if (this.currentLiveTime < 0f)
			{
				// Waits 2 to 2.5 s before the next Show.
				this.sleepTime = UnityEngine.Random.Range(2f, 2.5f);
				this.state = CShowDismissState.Dismiss;
			}
		}
		this.sprite.SetColor(this.color.r, this.color.g, this.color.b, this.color.a);
	}
}
