/*
 * Names the three fade cameras: Video, Talk and Root.
 */
using UnityEngine;

public enum CFadeCamera {
	Video,
	Talk,
	Root,
}
