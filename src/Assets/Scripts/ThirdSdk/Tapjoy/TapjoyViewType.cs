/// <summary>
/// Enum to know what type of View is being displayed.
/// </summary>
public enum TapjoyViewType
{
    /// <summary>
    /// Use it to know this is an Offerwall View.
    /// </summary>
    OFFERWALL = 0,

    /// <summary>
    /// Use it to know this is a Full Screen Ad type View.
    /// </summary>
    FULL_SCREEN_AD = 1,

    /// <summary>
    /// Use it to know this is a Video Ad type View.
    /// </summary>
    VIDEO_AD = 2,
}
