/*
 * How damage was dealt: fire, bullet, grenade or bingo shot.
 */
using UnityEngine;

public enum DamageType{
	FireShoot,
	BulletShoot,
	GrenadeShoot,
	BingoShoot,
}
