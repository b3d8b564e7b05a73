/*
 * Asset holding the default primary, secondary and melee weapons, which are set in the inspector
 * and read through properties.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Inventory", menuName = "Default Inventory")]
public class DefaultInventory : ScriptableObject
{
    [SerializeField]
    private WeaponData _primary;

    [SerializeField]
    private WeaponData _secondary;

    [SerializeField]
    private WeaponData _melee;

    public WeaponData Primary
    {
        get { return _primary; }
    }

    public WeaponData Secondary
    {
        get { return _secondary; }
    }

    public WeaponData Melee
    {
        get { return _melee; }
    }

    /// <summary>
    /// Checks in order Primary, then Secondary, then Melee, and returns Melee even when it is null.
    /// </summary>
    public WeaponData FirstValidWeapon
    {
        get
        {
            if (Primary != null)
                return Primary;
            if (Secondary != null)
                return Secondary;
            return Melee;
        }
    }
}
