/*
 * Floats a text by replaying its position and color tweens from the start.
 */
using UnityEngine;

public class WeaponMenuAmmoLabel : MonoBehaviour
{
	public TweenPosition posTweener;
	public TweenColor colorTweener;
	
	public UILabel label;
	
	public void Show(string text)
	{
		gameObject.SetActive(true);
		label.text = text;
		posTweener.ResetFactor();
		colorTweener.ResetFactor();
		posTweener.Play(true);
		colorTweener.Play(true);
	}
	
	/// <summary>
	/// Deactivates the label once the position tween has finished forward.
	/// </summary>
	public void AnimEnd()
	{
		float factor = posTweener.tweenFactor;
		
		if (factor > 0.5f)
		{
			gameObject.SetActive(false);
		}
		else if (factor < 0.5f)
		{
		}
	}
}
