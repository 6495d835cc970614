/*
 * Lists five object kinds, including air and land variants of bullet and grenade.
 */
using UnityEngine;

public enum OtherObjectType{
	FOG,
	BulletAir,
	BulletLand,
	GrenadeAir,
	GrenadeLand,
}
