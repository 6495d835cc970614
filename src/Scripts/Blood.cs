/*
 * Blood splash effect. BaseOnStart sets frame timings and end callbacks for a main and a side
 * sprite animation, and show plays both. When the main sequence ends, the sprite hides and the
 * object goes back to the pool. The side sequence only deactivates its own object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Blood : AbsBaseObject
{
	public GameObject subBlood;
	private bool isFirstInit;
	public SeperateAnimationSingle commonSprite;
	public SeperateAnimationSingle horizonSprite;

	public override void BaseOnStart()
	{
		// The "r" key doubles as the init guard: once it is added, later calls skip the whole
		// setup.
		if (!this.frameTime.ContainsKey("r"))
		{
			int[] frames = new int[]
			{
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1
			};
			this.frameTime.Add("r", frames);
			this.commonSprite = (base.GetComponent(typeof(SeperateAnimationSingle)) as SeperateAnimationSingle);
			this.horizonSprite = (this.subBlood.GetComponent(typeof(SeperateAnimationSingle)) as SeperateAnimationSingle);
			// Pool return is tied to the end of the main sequence, not the side one.
			this.commonSprite.delegateSequenceEnd = delegate(string s)
			{
				this.commonSprite.sprite1.setVisible(false);
				Pool.INSTANCE.Free(base.gameObject);
			};
			this.commonSprite.SetTimeFrames(this.frameTime);
			this.horizonSprite.delegateSequenceEnd = delegate(string s)
			{
				this.horizonSprite.gameObject.SetActive(false);
			};
			Dictionary<string, int[]> dictionary = new Dictionary<string, int[]>();
			int[] horizontalFrames = new int[]
			{
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1
			};
			int[] verticalFrames = new int[]
			{
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1,
				1
			};
			dictionary.Add("h", horizontalFrames);
			dictionary.Add("v", verticalFrames);
			this.horizonSprite.SetTimeFrames(dictionary);
		}
	}

	private void Start()
	{
	}

	public void show()
	{
		this.commonSprite.Play("r", SpriteAnimation.PlayMode.StopAtEnd);
		this.commonSprite.sprite1.setVisible(true);
		this.horizonSprite.sprite1.setVisible(true);
		// Picks the horizontal or vertical side animation with even odds.
		if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
		{
			this.horizonSprite.Play("h", SpriteAnimation.PlayMode.StopAtEnd);
		}
		else
		{
			this.horizonSprite.Play("v", SpriteAnimation.PlayMode.StopAtEnd);
		}
	}
}
