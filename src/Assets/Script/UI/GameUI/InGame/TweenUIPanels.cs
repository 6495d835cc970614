/*
 * Fades every UIPanel under this object, inactive ones included, to one lerped alpha per step;
 * panels are found once.
 */
using UnityEngine;

public class TweenUIPanels : UITweener {

	public float from = 1f;
	public float to = 1f;

	private UIPanel[] mPanels;

	protected override void OnUpdate(float factor, bool isFinished) {
		if(mPanels == null){
			mPanels = GetComponentsInChildren<UIPanel>(true);
		}
		for(int i=0;i<mPanels.Length;i++){
			mPanels[i].alpha = Mathf.Lerp(from, to, factor);
		}
	}
}
