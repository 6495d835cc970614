/*
 * Runs two tweens on the test engine and waits for each to finish with Engine.RunUntil, with a
 * limit of 60. In the first, a help tip panel fades from 0 to 1 over half a second and then calls
 * its show-end delegate. In the second, a label counts from 120 to 450 with ease-out.
 */
using UnityEngine;
using Xunit;

public class TweenTests
{
	[Fact]
	public void HelpTipBoxFadesInThenCallsShowEnd()
	{
		Engine.Reset();
		HelpTipBox box = new GameObject("HelpTipBox").AddComponent<HelpTipBox>();
		box.panelTweener = new GameObject("Panel").AddComponent<TweenUIPanel>();
		box.panelTweener.from = 0f;
		box.panelTweener.duration = 0.5f;
		box.tipObj = new GameObject("Tip");
		UILabel tip = box.tipObj.AddComponent<UILabel>();
		tip.font = new GameObject("Font").AddComponent<UIFont>();
		tip.text = "Drag a medal into an empty box.";
		bool ended = false;
		box.showEndDelegate = () => ended = true;

		box.Show();
		// Show sets the panel to alpha 0 at once; when the fade finishes, the tweener reaches 1
		// and disables itself.
		Assert.Equal(0f, box.panelTweener.alpha);
		Assert.True(Engine.RunUntil(() => ended, 60));
		Assert.Equal(1f, box.panelTweener.alpha);
		Assert.False(box.panelTweener.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TweenLabelNumberCountsTheLabelToItsTarget()
	{
		Engine.Reset();
		UILabel cash = new GameObject("Cash").AddComponent<UILabel>();
		TweenLabelNumber counter = cash.gameObject.AddComponent<TweenLabelNumber>();
		counter.from = 120;
		counter.to = 450;
		counter.duration = 1f;
		counter.method = UITweener.Method.EaseOut;

		// Resetting the factor and the start places the tween at its beginning, so the label shows
		// 120 before any frame runs.
		counter.ResetFactor();
		counter.ResetStart();
		counter.Play(true);
		Assert.Equal("120", cash.text);
		Engine.Frames(10);
		// After ten frames the shown number lies strictly between the two ends.
		Assert.InRange(int.Parse(cash.text), 121, 449);
		Assert.True(Engine.RunUntil(() => counter.tweenFactor >= 1f, 60));
		Assert.Equal("450", cash.text);
	}
}
