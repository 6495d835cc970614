/// <summary>
/// Their values follow declaration order: NEW 0, FINISH 1, SHOW 2.
/// </summary>
public enum CTutorialState {
	NEW,
	FINISH,
	SHOW,
}
