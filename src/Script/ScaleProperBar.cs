/*
 * Animates a bar's x scale to a fraction between minLength and maxLength, using a TweenScale it
 * adds to itself on first use and starting from whatever scale the bar currently has.
 */
using UnityEngine;

public class ScaleProperBar : MonoBehaviour {
	
	public float minLength{
		get{
			return _minLength;
		}
		set{
			_minLength = value;
		}
	}
	
	public float maxLength{
		get{
			return _maxLength;
		}
		set{
			_maxLength = value;
		}
	}
	
	private TweenScale scaleTweener;
	
	private float _minLength = .1f;
	private float _maxLength = 200f;
	
	private void CheckTweener(){
		if (scaleTweener == null) {
			// The scale is saved and restored around AddComponent so that adding the tweener
			// leaves the bar's size unchanged.
			Vector3 v = transform.localScale;
			scaleTweener = gameObject.AddComponent<TweenScale>();
			transform.localScale = v;
			scaleTweener.enabled = false;
		}
	}
	
	public void SetValue(float percent){
		CheckTweener ();
		Vector3 s = transform.localScale;
		scaleTweener.from = s;
		// Mathf.Lerp clamps percent to 0..1; 0.5 gives 0.1 + 0.5 × 199.9 = 100.05.
		s.x = Mathf.Lerp (minLength, maxLength, percent);
		scaleTweener.to = s;

		scaleTweener.duration = .8f;
		scaleTweener.method = UITweener.Method.EaseInOut;
		scaleTweener.ResetFactor ();
		scaleTweener.ResetStart ();
		scaleTweener.Play (true);
	}
	
	public void SetValue(float percent, float duration){
		CheckTweener ();
		Vector3 s = transform.localScale;
		scaleTweener.from = s;
		s.x = Mathf.Lerp (minLength, maxLength, percent);
		scaleTweener.to = s;
		
		scaleTweener.duration = duration;
		scaleTweener.method = UITweener.Method.EaseInOut;
		scaleTweener.ResetFactor ();
		scaleTweener.ResetStart ();
		scaleTweener.Play (true);
	}
}
