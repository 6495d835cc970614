/// <summary>
/// Integer category codes, enemy 0 and Boss 2; as constants they can serve as switch cases.
/// </summary>
public static class GameObjectCategory {
	public const int enemy = 0;
	public const int Boss = 2;
}
