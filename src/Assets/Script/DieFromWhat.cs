/*
 * Declares two values, with the first set explicitly to zero.
 */
using UnityEngine;

public enum DieFromWhat {
	DIE_FROM_CANCEL = 0,
	DIE_FROM_FAILED,
}
