/*
 * Pulses a UIWidget. A TweenScale grows it to scale times its current scale over 0.2 s, then
 * ShowEnd plays the same tween backward and calls the optional SetEvent callback at the peak. The
 * static Play adds the effect when needed and starts it.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class ZoomInOutEffect : MonoBehaviour {
	
	private UIWidget widget;
	
	private Vector3 origin;
	private Vector3 target;
	
	System.Action showMiddle;
	
	public void Show(float scale){
		Show (scale, true);
	}
	
	public void Show(float scale, bool reset){
		if (widget == null) {
			widget = gameObject.GetComponent<UIWidget>();
		}
		if (reset) {
			// MakePixelPerfect first makes origin the widget's native size instead of a scale left
			// by an earlier pulse. With scale 1.2, a 100-unit size peaks at 120.
			widget.MakePixelPerfect();
		}
		
		origin = transform.localScale;
		target = origin * scale;
		
		TweenScale ts = gameObject.GetComponent<TweenScale>();
		if (ts == null) {
			ts = gameObject.AddComponent<TweenScale>();
		}
		
		ts.from = origin;
		ts.to = target;
		ts.duration = .2f;
		ts.method = UITweener.Method.EaseInOut;
		ts.eventReceiver = gameObject;
		ts.callWhenFinished = "ShowEnd";
		ts.ResetFactor ();
		ts.ResetStart ();
		ts.Play (true);
	}
	
	public void ShowEnd(){
		TweenScale ts = gameObject.GetComponent<TweenScale> ();
		// Cleared so the end of the reverse play does not call ShowEnd again.
		ts.callWhenFinished = string.Empty;
		ts.duration = .2f;
		ts.Play (false);
		
		// The callback runs as the shrink starts, at the widget's largest size.
		if (showMiddle != null) {
			showMiddle ();
		}
	}
	
	public void SetEvent(System.Action func){
		showMiddle = func;
	}
	
	public static ZoomInOutEffect Play(GameObject obj, float scale){
		return Play (obj, scale, true);
	}
	
	public static ZoomInOutEffect Play(GameObject obj, float scale, bool reset){
		ZoomInOutEffect effect = obj.GetComponent<ZoomInOutEffect> ();
		if (effect == null) {
			effect = obj.AddComponent<ZoomInOutEffect> ();
		}
		effect.Show (scale, reset);
		return effect;
	}
}
