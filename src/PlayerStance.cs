/// <summary>
/// Player stances starting at zero: standing, crouching, in air or climbing.
/// </summary>
public enum PlayerStance
{
    Standing,
    Crouch,
    InAir,
    Climbing
}
