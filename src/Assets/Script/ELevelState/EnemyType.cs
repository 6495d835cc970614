/*
 * Enumerates enemy kinds; NONE is -1, so the first real kind is 0.
 */
using UnityEngine;

public enum EnemyType{
	NONE = -1,
	Husk1,
	Husk2,
	Husk3,
	Locust,
	Burster,
	Hellion,
	Wraith,
	Goliath,
	Thumper,
	HuskPrime,
	Acolyte,
	Meredith,
	Stone,
}
