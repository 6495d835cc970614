/*
 * Tip categories: Addition, Weapon and Mercenary.
 */
using UnityEngine;

public enum CTipType {
	Addition,
	Weapon,
	Mercenary,
}
