/*
 * Fades the UIWidget on this same object, not its children, from from to to; alpha reads the
 * widget's current value back.
 */
using UnityEngine;

public class TweenUIAlpha : UITweener {

	public float from = 1f;
	public float to = 1f;

	private UIWidget mWidget;

	public UIWidget cachedWidget {
		get {
			if(mWidget == null){
				mWidget = GetComponent<UIWidget>();
			}
			return mWidget;
		}
	}

	public float alpha {
		get { return cachedWidget.alpha; }
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		cachedWidget.alpha = Mathf.Lerp(from, to, factor);
	}
}
