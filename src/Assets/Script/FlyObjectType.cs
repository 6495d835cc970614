/*
 * Flying object kinds; only ROCK is defined.
 */
using UnityEngine;

public enum FlyObjectType{
	ROCK,
}
