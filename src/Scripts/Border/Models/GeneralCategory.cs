/// <summary>
/// Integer object categories: an enemy is 0, a thrown thing 1.
/// </summary>
public static class GeneralCategory {
	public const int ENEMY = 0;
	public const int THROW_THING = 1;
}
