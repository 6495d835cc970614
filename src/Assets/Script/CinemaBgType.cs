/*
 * Cinema background kinds: Ambush, Heaven, Hell, Nude and Light.
 */
using UnityEngine;

public enum CinemaBgType {
	Ambush,
	Heaven,
	Hell,
	Nude,
	Light,
}
