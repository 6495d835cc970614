/*
 * Whether a level has no cinema, a start one or an end one.
 */
using UnityEngine;

public enum CinemaExistType {
	NoCinema,
	StartCinema,
	EndCinema,
}
