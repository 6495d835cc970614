namespace AnimationOrTween
{
/// <summary>
/// Whether the animation will play forward or backwards. Toggle means let it autodetect based on direction.
/// </summary>

public enum Direction
{
    /// <summary>
    /// Reverse and Forward have opposite signs, so negating one gives the other; Toggle is 0.
    /// </summary>
    Reverse = -1,
    Toggle = 0,
    Forward = 1
}

/// <summary>
/// What to do when the animation forward ends.
/// </summary>

public enum DisableCondition
{
    /// <summary>
    /// Uses the same numbers as Direction: -1 for reverse, 1 for forward, 0 for neither.
    /// </summary>
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1
}

/// <summary>
/// What to do when the animation is enabled, but isn't playing.
/// </summary>

public enum EnableCondition
{
    DoNothing,
    EnableThenPlay
}

/// <summary>
/// How to trigger the tween.
/// </summary>

public enum Trigger
{
    OnClick,
    OnHover,
    OnPress,
    OnHoverTrue,
    OnHoverFalse,
    OnPressTrue,
    OnPressFalse,
    OnActivate,
    OnActivateTrue,
    OnActivateFalse,
    OnDoubleClick,
    OnSelect,
    OnSelectTrue,
    OnSelectFalse
}
}
