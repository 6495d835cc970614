/*
 * Declares a NULL value plus in-progress and settled show/dismiss states.
 */
using UnityEngine;

public enum CShowDismissState {
	NULL,
	Showing,
	Show,
	Dismissing,
	Dismiss,
}
