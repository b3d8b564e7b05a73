/// <summary>
/// Eight weapon categories, from pistol at zero up to special.
/// </summary>
public enum WeaponType
{
    Pistol,
    Shotgun,
    Submachine,
    Rifle,
    Machinegun,
    SniperRifle,
    Melee,
    Special
}
