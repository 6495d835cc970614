/// <summary>
/// Integer hit-location codes: body is 0, head 1, shield 2.
/// </summary>
public static class ShootWhere {
	public const int S_BODY = 0;
	public const int S_HEAD = 1;
	public const int S_SHIELD = 2;
}
