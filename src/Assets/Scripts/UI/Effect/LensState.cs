/// <summary>
/// Lens flare state.
/// </summary>
public enum LensState
{
    Null,
    Showing,
    Moving,
    Dismissing
}
