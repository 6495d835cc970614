/*
 * Character moods: happy, sad, tired and sorry.
 */
using UnityEngine;

public enum CharacterFeeling {
	Happy,
	Sad,
	Tired,
	Sorry,
}
