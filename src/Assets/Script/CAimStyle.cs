/*
 * Lists the aim styles: common, big arc, small arc and vertical.
 */
using UnityEngine;

public enum CAimStyle {
	Common,
	BigArc,
	SmallArc,
	Vertical,
}
