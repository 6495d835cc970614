/*
 * Loading progress states: loading, finished, then Cliked.
 */
using UnityEngine;

public enum CLoadingState {
	Loading,
	LoadFinished,
	Cliked,
}
