/*
 * Front page buttons animated as one group. FadeEnd, the tween finished callback, reads the first
 * tweener's factor to tell a finished show (above 0.5) from a finished hide (below 0.5), fires the
 * matching delegate and deactivates the group after a hide.
 */
using UnityEngine;

public class FirstpageMenuButtons : MonoBehaviour {

	public UITweener[] tweeners;
	
	public System.Action showEndDelegate;
	public System.Action hideEndDelegate;

	public void Show() {
		gameObject.SetActive(true);

		ResetFactor();
		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].Play(true);
		}
	}

	public void Hide() {
		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].Play(false);
		}
	}

	public void ResetFactor() {
		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].ResetFactor();
		}
	}

	#region Delegates
	public void FadeEnd() {
		float factor = tweeners[0].tweenFactor;
		if(factor > 0.5f) {
			if(showEndDelegate != null) {
				showEndDelegate();
			}
		} else if(factor < 0.5f) {
			if(hideEndDelegate != null) {
				hideEndDelegate();
			}

			gameObject.SetActive(false);
		}
	}
	#endregion
}
