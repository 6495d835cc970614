/*
 * Fades the UIPanel on this object, which RequireComponent guarantees, from from to to with the
 * tween; alpha reads the panel's current value, for example mid-fade.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class TweenUIPanel : UITweener {

	public float from = 1f;
	public float to = 1f;

	private UIPanel mPanel;

	public UIPanel cachedPanel {
		get {
			if(mPanel == null){
				mPanel = GetComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	public float alpha {
		get { return cachedPanel.alpha; }
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		cachedPanel.alpha = Mathf.Lerp(from, to, factor);
	}
}
