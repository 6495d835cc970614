/*
 * Counts a label's number with the tween, rounding the lerp: from 0 to 500 at factor 0.5 shows
 * 250.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TweenLabelNumber : UITweener {

	public float from;
	public float to;

	private UILabel mLabel;

	protected override void OnUpdate(float factor, bool isFinished) {
		if(mLabel == null){
			mLabel = GetComponent<UILabel>();
		}
		mLabel.text = Mathf.RoundToInt(Mathf.Lerp(from, to, factor)).ToString();
	}
}
