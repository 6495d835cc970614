/*
 * Fades one material's alpha and keeps its RGB; the material is the one set through mat, or else
 * the renderer's own instance, taken on the first step.
 */
using UnityEngine;

public class TweenMatAlpha : UITweener {

	public float from = 1f;
	public float to = 1f;

	private Material mMat;

	public Material mat {
		set { mMat = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		if(mMat == null){
			mMat = renderer.material;
		}
		Color c = mMat.color;
		c.a = Mathf.Lerp(from, to, factor);
		mMat.color = c;
	}
}
