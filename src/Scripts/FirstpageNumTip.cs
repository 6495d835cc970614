/*
 * Shows a positive count on a label that pulses in scale, and hides the whole object when the
 * count is zero or less.
 */
using UnityEngine;

public class FirstpageNumTip : MonoBehaviour {

	public UILabel label;
	private TweenScale scaleTweener;

	/// <summary>
	/// Adds the tween only on first use and reuses it after that, pulsing linearly between 0.95 and
	/// 1.1 scale every 0.7 seconds.
	/// </summary>
	void CheckTweener()
	{
		if(scaleTweener == null){
			scaleTweener = gameObject.AddComponent<TweenScale>();
			scaleTweener.to = new Vector3(1.1f, 1.1f, 1.1f);
			scaleTweener.from = new Vector3(0.95f, 0.95f, 0.95f);
			scaleTweener.method = UITweener.Method.Linear;
			scaleTweener.style = UITweener.Style.PingPong;
			scaleTweener.duration = 0.7f;
		}
	}

	public void SetNum(int num)
	{
		if(num <= 0){
			gameObject.SetActive(false);
		}else{
			gameObject.SetActive(true);

			label.transform.localPosition = new Vector3(0,-7,0);
			label.transform.localScale = new Vector3(30, 30, 1);
			label.text = num+"";

			CheckTweener();
			scaleTweener.ResetFactor();
			scaleTweener.Play(true);
		}
	}
}
