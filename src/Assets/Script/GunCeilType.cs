/// <summary>
/// Two values in declaration order: Primitive is 0, Evo 1.
/// </summary>
public enum GunCeilType {
	Primitive,
	Evo,
}
