/*
 * Builds an inactive enemy with a SeperateAnimation, two sprite nodes and a three-frame walk
 * sequence that uses a foot anchor. It activates the enemy only after all of these are set, then
 * plays the sequence once. It checks the end callback, the frame callbacks, the last frame shown
 * and where the foot anchor places the sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpriteLayerTests
{
	[Fact]
	public void SeperateAnimationPlaysASequenceToItsEnd()
	{
		Engine.Reset();
		GameObject enemy = new GameObject("enemy");
		enemy.SetActive(false);
		SeperateAnimation ani = enemy.AddComponent<SeperateAnimation>();
		ani.spriteNode1 = new GameObject("node1");
		ani.spriteNode1.AddComponent<Sprite>();
		ani.spriteNode2 = new GameObject("node2");
		ani.spriteNode2.AddComponent<Sprite>();
		ani.sequences = ScriptableObject.CreateInstance<FrameSequences>();
		Material atlas = new Material((Shader)null);
		TextureRegion[] walk = new TextureRegion[3];
		for (int i = 0; i < 3; i++)
			walk[i] = new TextureRegion(new TrimPicData { name = "husk1_w_" + i + ".png", trimWidth = 200, trimHeight = 300, sourceHeight = 300, scale = 1 }, atlas);
		FrameSequences.Sequence w = ani.sequences.Add("w", walk);
		w.useFoot = true;
		w.footX = 100;
		w.footY = 280;
		enemy.SetActive(true);
		ani.SetTimeFrames(null, null);
		string ended = null;
		List<int> frames = new List<int>();
		ani.delegateSequenceEnd = name => ended = name;
		ani.delegateSequenceSpecify = (name, frame) => frames.Add(frame);

		ani.Play("w", SpriteAnimation.PlayMode.PlayOnceADopt);
		Assert.True(Engine.RunUntil(() => ended != null, 60));
		Assert.Equal("w", ended);
		// The frame callback reports frames 1 and 2 but not the starting frame 0.
		Assert.Equal(new[] { 1, 2 }, frames);
		Assert.Same(walk[2], ani.sprite1.imageRegion);
		// The foot at (100, 280) in a 200 by 300 frame gives x = -100 and y = 280 - 300 = -20.
		Assert.Equal(new Rect(-100, -20, 200, 300), ani.sprite1.rectangle.LossyBounds);
		Assert.Empty(Engine.errors);
	}
}
