/// <summary>
/// Holds the weapon slot referenced by a GameMode's weaponGameMode field.
/// </summary>
[System.Serializable]
public class WeaponGameMode
{
	public WeaponSlot weaponModeType;
}
