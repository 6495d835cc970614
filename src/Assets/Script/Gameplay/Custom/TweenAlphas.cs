/*
 * Fades all UIWidgets under this object, inactive ones included, as one: each tween step gives
 * every widget the same lerped alpha.
 */
using UnityEngine;

public class TweenAlphas : UITweener {

	public float from = 1f;
	public float to = 1f;

	private UIWidget[] mWidgets;

	public UIWidget[] cachedWidgets {
		get {
			// The widgets are gathered once, so ones added later are not faded.
			if(mWidgets == null){
				mWidgets = GetComponentsInChildren<UIWidget>(true);
			}
			return mWidgets;
		}
	}

	public float alpha {
		set {
			for(int i=0;i<cachedWidgets.Length;i++){
				cachedWidgets[i].alpha = value;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		alpha = Mathf.Lerp(from, to, factor);
	}
}
