/*
 * Drives a menu panel's fade tween together with the position tweens of all its child objects.
 * Awake caches these tweens and rewinds them. The zoom, show and hide calls play them forward or
 * backward. FadeEnd then reports which end was reached by reading the first child's x position.
 */
using UnityEngine;

public class MissionMenuCorners : MonoBehaviour {
	
	private TweenUIPanel panelTweener;
	private TweenPosition[] posTweeners;
	
	public System.Action hideEndDelegate;
	public System.Action showEndDelegate;
	
	void Awake() {
		panelTweener = GetComponent<TweenUIPanel>();
		posTweeners = GetComponentsInChildren<TweenPosition>();
		ResetFactor();
	}
	
	public void ZoomOut() {
		panelTweener.Play(true);
		for(int i = 0; i < posTweeners.Length; i++) posTweeners[i].Play(true);
	}
	
	public void ZoomIn() {
		panelTweener.Play(false);
		for(int i = 0; i < posTweeners.Length; i++) posTweeners[i].Play(false);
	}
	
	/// <summary>
	/// Unlike ZoomOut, only the panel plays forward here, and the child positions stay where they
	/// are.
	/// </summary>
	public void Show() {
		if(panelTweener == null) return;
		panelTweener.Play(true);
	}
	
	public void Hide() {
		if(panelTweener == null) return;
		panelTweener.Play(false);
		for(int i = 0; i < posTweeners.Length; i++) posTweeners[i].Play(false);
	}
	
	public void ResetFactor() {
		panelTweener.ResetFactor();
		for(int i = 0; i < posTweeners.Length; i++) {
			posTweeners[i].ResetFactor();
		}
	}
	
	/// <summary>
	/// A first child within 50 units of x = 0 counts as hidden and one farther out counts as shown;
	/// exactly 50 fires neither delegate.
	/// </summary>
	public void FadeEnd() {
		float posX = Mathf.Abs(posTweeners[0].transform.localPosition.x);
		if(posX < 50) {
			if(hideEndDelegate != null) hideEndDelegate();
		} else if(posX > 50) {
			if(showEndDelegate != null) showEndDelegate();
		}
	}
}
