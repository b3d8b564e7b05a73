/// <summary>
/// How ownership can change: fixed, taken over, or requested.
/// </summary>
public enum OwnershipMode
{
	Fixed,
	Takeover,
	Request
}
