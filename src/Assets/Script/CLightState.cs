/*
 * Light states, from NULL through showing, shown, dismissing and dismissed.
 */
using UnityEngine;

public enum CLightState {
	NULL,
	Showing,
	Show,
	Dismissing,
	Dismiss,
}
