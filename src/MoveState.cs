/// <summary>
/// Movement states numbered from 1, so zero matches no member.
/// </summary>
public enum MoveState
{
    Standing = 1,
    Crouch,
    InAir
}
