/*
 * Plays a fade-and-grow animation on one UI item using its TweenAlphas and TweenScale components,
 * which Awake caches along with the starting local scale. Each Show call reconfigures both tweens
 * relative to that scale. The end variant holds alpha at one, stops scaling halfway, and calls the
 * stored callback when scaling finishes.
 */
using UnityEngine;

public class ItemController : MonoBehaviour
{
	private TweenAlphas alpha;
	private TweenScale scale;
	private Vector3 origScale;
	private System.Action endLis;
	
	private float _startAlpha;
	
	void Awake ()
	{
		alpha = GetComponent<TweenAlphas> ();
		scale = GetComponent<TweenScale> ();
		
		origScale = transform.localScale;
	}
	
	public void Dismiss ()
	{
		gameObject.SetActive (false);
	}
	
	public void Show (float delay, float duration, float startSize, float endSize, float startAlpha, float endAlpha, bool isEnd, System.Action endLis)
	{
		_startAlpha = startAlpha;
		
		gameObject.SetActive (true);
		this.endLis = endLis;
		
		if (!isEnd) {
			alpha.ResetStart ();
			alpha.ResetFactor ();
			
			alpha.from = startAlpha;
			alpha.to = endAlpha;
			alpha.duration = duration;
			alpha.delay = delay;
			alpha.method = UITweener.Method.Linear;
			
			alpha.Play (true);
			
			scale.ResetStart ();
			scale.ResetFactor ();
			
			scale.from = origScale * startSize;
			scale.to = origScale * endSize;
			scale.duration = duration;
			scale.delay = delay;
			scale.method = UITweener.Method.EaseOut;
			
			scale.Play (true);
		} else {		
			alpha.ResetStart ();
			alpha.ResetFactor ();
			
			alpha.from = 1;
			alpha.to = 1;
			alpha.duration = duration;
			alpha.delay = delay;
			alpha.method = UITweener.Method.Linear;
			
			alpha.Play (true);
			
			scale.ResetStart ();
			scale.ResetFactor ();
			
			scale.from = origScale * startSize;
			// This is the midpoint of the two sizes: startSize 1 and endSize 3 give twice
			// origScale.
			scale.to = origScale * (startSize + endSize) / 2;
			scale.duration = duration;
			scale.delay = delay;
			scale.method = UITweener.Method.EaseOut;
			
			scale.Play (true);	
			
			// The callback reads the endLis field when it fires, so a later Show call with a
			// different listener changes what runs.
			scale.onFinished = (UITweener ui) => {
				if (this.endLis != null) {
					this.endLis();	
				}
			};
		}
		
		// Needs at least one cached widget. Its RGB is kept and its alpha replaced with
		// startAlpha, so the item shows its starting opacity right away.
		var c = alpha.cachedWidgets [0].color;			
		SetColor (new Color (c.r, c.g, c.b, startAlpha));
	}
	
	/// <summary>
	/// Every widget gets the same color, so any tint different from the first widget's is lost.
	/// </summary>
	void SetColor (Color color)
	{
		int length = alpha.cachedWidgets.Length;

		for (int i = 0; i < length; i++) {
			alpha.cachedWidgets [i].color = color;
		}
	}

	public void Reset ()
	{
		// Forces white at the last startAlpha passed to Show.
		SetColor (new Color (1, 1, 1, _startAlpha));		
	}
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
