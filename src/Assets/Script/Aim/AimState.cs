/*
 * Declares four aim states as a plain enum with no logic.
 */
using UnityEngine;

public enum AimState
{
	Damper,
	Shooting,
	Gain,
	Lost
}
