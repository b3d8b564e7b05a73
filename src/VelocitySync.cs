/// <summary>
/// Velocities to sync: linear only, angular only, or both.
/// </summary>
public enum VelocitySync
{
	OnlyVelocity,
	OnlyAngularVelocity,
	All
}
