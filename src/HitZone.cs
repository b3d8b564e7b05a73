/// <summary>
/// Body zones a hit can land on: head, torso or limbs.
/// </summary>
public enum HitZone
{
	Head,
	Torso,
	Limbs
}
