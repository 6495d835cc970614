/*
 * Lists the two bundle content kinds: Texture2D and GameObject.
 */
using UnityEngine;

public enum CBundleType {
	Texture2D,
	GameObject,
}
