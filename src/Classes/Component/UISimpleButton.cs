/*
 * Handles a clickable UI element: SetEnabled switches its collider and dims its widgets to 0.4
 * alpha when disabled, and clicks run an optional callback.
 */
using System;
using UnityEngine;

public class UISimpleButton : MonoBehaviour
{
	public Collider collider;
	public UIWidget[] widgets;
	public Action clickDelegate;

	public void SetEnabled(bool isEnabled) {
		float alpha = .4f;
		if (isEnabled) {
			alpha = 1;
		}
		collider.enabled = isEnabled;
		for (int i=0;i<widgets.Length;i++) {
			widgets[i].alpha= alpha;
		}
	}

	/// <summary>
	/// This property only writes; it changes widget alpha without touching the collider.
	/// </summary>
	public float alpha {
		set {
			for (int i=0; i<widgets.Length; i++) {
				widgets[i].alpha = value;
			}
		}
	}
	
	void OnClick() {
		if (clickDelegate != null) {
			clickDelegate();
		}
	}
}
