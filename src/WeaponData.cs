/*
 * Stores one weapon's tuning values as a Unity asset created from the editor's create menu,
 * exposing each serialized field through a read-only property. Ammo state is kept apart: AmmoData
 * stays null until InitializeAmmoData builds a magazine from the clip size, maximum ammo and
 * unlimited flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Weapon", menuName = "Create New Weapon")] 
public class WeaponData : ScriptableObject  
{

    /// <summary>
    /// These values are set in the Inspector and loaded with the asset; nothing in this class
    /// writes them at runtime.
    /// </summary>
    [SerializeField] int _id;
    [SerializeField] WeaponType _weaponType;
    [SerializeField] WeaponSlot _slotType;
    [SerializeField] ScopeMode _aimType;
    [SerializeField] float _aimFOV;
    [SerializeField] float _deployTime;
    [SerializeField] float _reloadTime;
    [SerializeField] int _ammoCountPerClip;
    [SerializeField] int _maxAmmo;
    [SerializeField] int _damage;
    [SerializeField] float _fireRate;
    [SerializeField] float _range;
    [SerializeField] float _spread;
    [SerializeField] bool _unlimitedAmmo;
    [SerializeField] int _price;
    [SerializeField] Sprite _image;
    [SerializeField] bool _hasCrosshair;
    [SerializeField] float _crosshairNormalSize;
    [SerializeField] float _crosshairFireSize;

    public int ID
    {
        get { return _id; }
    }

    public float Range
    {
        get { return _range; }
    }

    public WeaponSlot SlotType
    {
        get { return _slotType; }
    }

    public int AmmoCountPerClip
    {
        get { return _ammoCountPerClip; }
    }

    public int MaxAmmo
    {
        get { return _maxAmmo; }
    }

    public float Spread
    {
        get { return _spread; }
    }

    public WeaponType WeaponType
    {
        get { return _weaponType; }
    }

    public int Damage
    {
        get { return _damage; }
    }

    public float DeployTime
    {
        get { return _deployTime; }
    }

    public float ReloadTime
    {
        get { return _reloadTime; }
    }

    /// <summary>
    /// This is not serialized by Unity, so it is null on a freshly loaded asset and is assigned
    /// only by InitializeAmmoData.
    /// </summary>
    public AmmoMagazine AmmoData { get; private set; }

    public float FireRate
    {
        get { return _fireRate; }
    }

    public int Price
    {
        get { return _price; }
    }

    public ScopeMode AimType
    {
        get { return _aimType; }
    }

    public float AimFOV
    {
        get { return _aimFOV; }
    }

    public Sprite WeaponSprite
    {
        get { return _image; }
    }

    public bool Unlimited
    {
        get { return _unlimitedAmmo; }
    }

    /// <summary>
    /// Each call replaces AmmoData with a new magazine and drops the previous one. Because every
    /// object referencing this asset shares one instance, they also share the magazine.
    /// </summary>
    public void InitializeAmmoData()
    {
        AmmoData = new AmmoMagazine(AmmoCountPerClip, MaxAmmo, Unlimited); 
    }

    public bool HasCrosshair
    {
        get { return _hasCrosshair; }
    }

    public float CrosshairFireSize
    {
        get { return _crosshairFireSize; }
    }

    public float CrosshairNormalSize
    {
        get { return _crosshairNormalSize; }
    }
}
