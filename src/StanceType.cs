/// <summary>
/// Stance categories valued 0 to 2: standing, standing headshot, crouch.
/// </summary>
public enum StanceType
{
	Standing,
	StandingHeadshot,
	Crouch
}
