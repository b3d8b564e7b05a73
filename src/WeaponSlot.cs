/// <summary>
/// Four weapon slots: primary, secondary, melee and special.
/// </summary>
public enum WeaponSlot
{
    Primary,
    Secondary,
    Melee,
    Special
}
