/// <summary>
/// Four touch states, covering shoot, drag, both together and STATE_NULL.
/// </summary>
public enum TouchState
{
    STATE_SHOOT_DRAG,
    STATE_SHOOT,
    STATE_DRAG,
    STATE_NULL,
}
