/*
 * Keeps the local player's loadout as a map from weapon slot to weapon data, tracks the selected
 * slot, and drives ammo use, automatic reloads and weapon switching. Message bus events feed it:
 * pickups replace or record slot weapons, fire events deduct ammo, and the local player's death
 * restores defaults, refills ammo and selects a weapon once the frame ends. A switch publishes the
 * chosen weapon and runs a deploy timer, during which firing and reloading are blocked. When the
 * timer ends, an automatic reload starts if the clip is empty. The three default slots are added
 * only by SetupDefaultValues, and CurrentWeapon returns null until that has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; Instance falls back to a scene search if it is read before this object's Awake
    /// has run.
    /// </summary>
    private static Inventory _instance;
    [SerializeField] private WeaponData _bombData;
    [SerializeField] private WeaponData _defaultPrimary, _defaultSecondary, _defaultMelee;
    /// <summary>
    /// Extra seconds added to every automatic reload delay, on top of the delay passed to
    /// ReloadRoutine.
    /// </summary>
    [SerializeField] private float _autoReloadWaitTime;

    /// <summary>
    /// Read by casting the selected index to WeaponSlot, so the selection index is the slot's
    /// integer value; reading a slot that is not a key throws KeyNotFoundException.
    /// </summary>
    private Dictionary<WeaponSlot, WeaponData> _weaponsDictionary = new Dictionary<WeaponSlot, WeaponData>();

    public WeaponData[] ValidWeapons;

    public static Inventory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Inventory>();
            }
            return _instance;
        }
    }
    #region Flags
    public bool IsScoped { get; set; }
    public bool IsHolstered { get; set; }
    public bool IsFiring { get; set; }
    #endregion

    bool IsOnline()
    {
        return GameNetworkManager.Instance.LocalPlayer != null;
    }

    public bool IsOutOfAmmo()
    {
        // Unlimited weapons never count as out of ammo, even with an empty clip and reserve.
        return CurrentWeapon.AmmoData.Clip == 0 && CurrentWeapon.AmmoData.Reserve == 0 && CurrentWeapon.Unlimited == false;
    }

    public bool IsAmmoFull()
    {
        return CurrentWeapon.AmmoData.Clip == CurrentWeapon.AmmoCountPerClip;
    }

    #region Bomb
    public void InitializeBomb()
    {
        // The guard stops a second call from throwing on Add and from resetting the ammo of a bomb
        // already held.
        if (!_weaponsDictionary.ContainsKey(WeaponSlot.Special))
        {
            _weaponsDictionary.Add(WeaponSlot.Special, _bombData);
            _weaponsDictionary[WeaponSlot.Special].InitializeAmmoData();
        }

    }

    public void RemoveBomb()
    {
        if (_weaponsDictionary.ContainsKey(WeaponSlot.Special))
        {
            _weaponsDictionary.Remove(WeaponSlot.Special);
        }
    }

    #endregion

    #region Events
    private void OnEnable()
    {
        MessageBus.Subscribe<WeaponWrapper>(OnPick);
        MessageBus.Subscribe<Envelope>(OnFire);
        MessageBus.Subscribe<RecordRef>(OnDie);

    }


    private void OnDisable()
    {
        MessageBus.Unsubscribe<WeaponWrapper>(OnPick);
        MessageBus.Unsubscribe<Envelope>(OnFire);
        MessageBus.Unsubscribe<RecordRef>(OnDie);

    }

    void OnPick(WeaponWrapper evt)
    {
        // A slot already in the map gets the picked weapon with fresh ammo. Before setup the slot
        // is missing, so the pickup only replaces the default that SetupDefaultValues adds later.
        if (_weaponsDictionary.ContainsKey(evt.Weapon.SlotType))
        {
            _weaponsDictionary[evt.Weapon.SlotType] = evt.Weapon;
            _weaponsDictionary[evt.Weapon.SlotType].InitializeAmmoData();
        }
        else
        {
            switch (evt.Weapon.SlotType)
            {
                case WeaponSlot.Primary:
                    _defaultPrimary = evt.Weapon;
                    break;
                case WeaponSlot.Secondary:
                    _defaultSecondary = evt.Weapon;
                    break;
                case WeaponSlot.Melee:
                    _defaultMelee = evt.Weapon;
                    break;
                default:
                    break;
            }
        }

        // The picked weapon is equipped only when online and its slot is in the map.
        if (IsOnline() && _weaponsDictionary.ContainsKey(evt.Weapon.SlotType))
        {
            SwitchWeaponTo(evt.Weapon.SlotType);
        }
    }

    void OnFire(Envelope evt)
    {
        // Ammo is deducted only for active fire events, for limited weapons, and outside the
        // tutorial.
        if (evt.Body.IsActive && !CurrentWeapon.Unlimited && !PlayerPrefsStore.IsTutorialActive)
        {
            DeductAmmo();
        }
    }

    void OnDie(RecordRef evt)
    {
        // Only the local player's own death resets the loadout. The first such death builds the
        // map; later ones only restore the ammo of what is held. The switch is deferred to the end
        // of the frame.
        if (evt.Id.OwnerActorId == GameNetworkManager.Instance.LocalActorId)
        {
            SetupDefaultValues();
            ResetEquippedWeaponAmmos();
            StartCoroutine(WeaponSwapRoutine());
        }


    }
    #endregion

    public void ResetInventory(DefaultInventory inventory)
    {
        _defaultPrimary = inventory.Primary;
        _defaultSecondary = inventory.Secondary;
        _defaultMelee = inventory.Melee;
        // After setup, the three slots are overwritten and every held weapon's ammo is
        // reinitialized, including a bomb in Special.
        if (_setup)
        {
            _weaponsDictionary[WeaponSlot.Primary] = _defaultPrimary;
            _weaponsDictionary[WeaponSlot.Secondary] = _defaultSecondary;
            _weaponsDictionary[WeaponSlot.Melee] = _defaultMelee;
            ReinitializeWeapons();
        }
        else
        {
            SetupDefaultValues();
        }
    }


    void SetupDefaultValues()
    {
        if (!_setup)
        {
            // Add throws on an existing key, which is why this block runs only while _setup is
            // false.
            _weaponsDictionary.Add(WeaponSlot.Primary, _defaultPrimary);
            _weaponsDictionary.Add(WeaponSlot.Secondary, _defaultSecondary);
            _weaponsDictionary.Add(WeaponSlot.Melee, _defaultMelee);
            ReinitializeWeapons();
            _setup = true;

        }
    }

    #region Internals
    private const int MaxSlotSearch = 10;

    bool _setup;
    bool _isWeaponBeingSwitched;
    int _currentSelectedWeapon = -1;
    int _slotSearchCount;
    IEnumerator _switchWeaponsEnumerator;
    IEnumerator _autoReloadEnumerator;

    int CurrentSelectedWeapon
    {
        get
        {
            return _currentSelectedWeapon;
        }
        set
        {
            // Out-of-range values wrap. With 3 entries, setting 3 gives 0 and setting -1 gives 2.
            if (value >= _weaponsDictionary.Count)
            {
                value = 0;
            }
            else if (value < 0)
            {
                value = _weaponsDictionary.Count - 1;
            }
            _currentSelectedWeapon = value;
        }
    }

    private void Awake()
    {
        _instance = this;

    }

    IEnumerator WeaponSwapRoutine()
    {
        yield return new WaitForEndOfFrame();

        if (_weaponsDictionary.ContainsKey(WeaponSlot.Special))
        {
            SwitchWeaponTo(WeaponSlot.Special);
        }
        else
        {
            // Without a bomb, the tutorial starts on the secondary slot and play otherwise starts
            // on the primary.
            SwitchWeaponTo(PlayerPrefsStore.IsTutorialActive == true ? WeaponSlot.Secondary : WeaponSlot.Primary);
        }

    }

    public void DeductAmmo()
    {
        // Consumes from the clip, publishes the updated ammo data, then schedules a reload after
        // the fire-rate delay if the clip is now empty.
        CurrentWeapon.AmmoData.ConsumeClip();
        MessageBus.Publish(SourceHolder.WithSource11(CurrentWeapon.AmmoData));
        IsFiring = true;
        StartAutoReload(CurrentWeapon.FireRate);

    }

    void StartAutoReload(float delay)
    {
        // Does nothing while the clip has rounds or the weapon is unlimited.
        if (!HasAmmo())
        {
            _autoReloadEnumerator = ReloadRoutine(delay);
            StartCoroutine(_autoReloadEnumerator);
        }
    }

    public void ResetEquippedWeaponAmmos()
    {
        foreach (var item in _weaponsDictionary)
        {
            if (item.Value != null && item.Value.AmmoData != null)
            {
                item.Value.AmmoData.RestoreAmmo();
            }
        }
    }

    void ReinitializeWeapons()
    {
        foreach (var item in _weaponsDictionary)
        {
            if (item.Value != null)
            {
                item.Value.InitializeAmmoData();
            }
        }
    }

    public void SwitchWeaponTo(WeaponSlot slotType)
    {
        // If the slot is empty, the index resets to 0 and a forward search runs, so selection
        // lands on the next non-null slot after index 0.
        if (_weaponsDictionary[slotType] != null)
        {
            CurrentSelectedWeapon = (int)slotType;
            InitializeSwitchWeapons();
        }
        else
        {
            CurrentSelectedWeapon = 0;
            SwitchWeaponTo(Direction.Next);
        }
    }

    public void SwitchWeaponTo(Direction direction)
    {
        int previous = CurrentSelectedWeapon;

        switch (direction)
        {
            case Direction.Next:

                _slotSearchCount = 0;
                CurrentSelectedWeapon++;

                // Skips null slots, wrapping through the setter; with 3 entries, stepping from 2
                // lands on 0. The counter stops the loop after MaxSlotSearch extra steps, so a map
                // of only null entries cannot loop forever.
                while (_weaponsDictionary[(WeaponSlot)CurrentSelectedWeapon] == null)
                {
                    CurrentSelectedWeapon++;
                    _slotSearchCount++;
                    if (_slotSearchCount > MaxSlotSearch)
                    {
                        break;
                    }
                }

                break;
            case Direction.Previous:

                _slotSearchCount = 0;
                CurrentSelectedWeapon--;

                while (_weaponsDictionary[(WeaponSlot)CurrentSelectedWeapon] == null)
                {
                    CurrentSelectedWeapon--;
                    _slotSearchCount++;
                    if (_slotSearchCount > MaxSlotSearch)
                    {
                        break;
                    }
                }
                break;
            default:
                break;
        }

        // If the search wraps back to the starting index, no switch happens.
        if (CurrentSelectedWeapon != previous)
        {
            InitializeSwitchWeapons();
        }

    }

    void InitializeSwitchWeapons()
    {
        // Keeps CanFire and CanReload false until DeployRoutine finishes.
        _isWeaponBeingSwitched = true;

        MessageBus.Publish(WeaponCarrier.WithWeapon28(_weaponsDictionary[(WeaponSlot)CurrentSelectedWeapon]));
        CrossHair.Instance.ChangeCrossHairActivation(CurrentWeapon.HasCrosshair);

        IsHolstered = false;
        MessageBus.Publish(BoolFlag.FromValue(Inventory.Instance.IsHolstered));

        // Stopping the earlier deploy timer keeps it from clearing the switching flag during the
        // new weapon's deploy.
        if (_switchWeaponsEnumerator != null)
        {
            StopCoroutine(_switchWeaponsEnumerator);
        }

        _switchWeaponsEnumerator = DeployRoutine(_weaponsDictionary[(WeaponSlot)CurrentSelectedWeapon]);
        StartCoroutine(_switchWeaponsEnumerator);

        // Reports the new weapon ID and skin index to the networked player and the stats player.
        GameNetworkManager.Instance.LocalPlayer.ChangeWeapon(CurrentWeapon.ID, WeaponViewManager.Instance.SkinIndex);
        PlayerStatManager.Instance.LocalPlayer.SetWeaponAndSkinSix(CurrentWeapon.ID, WeaponViewManager.Instance.SkinIndex);
    }

    IEnumerator DeployRoutine(WeaponData weaponData)
    {
        yield return new WaitForSeconds(weaponData.DeployTime);

        _isWeaponBeingSwitched = false;
        MessageBus.Publish(DefaultInstances.NewInstance32());

        // A zero delay means an empty clip starts reloading after _autoReloadWaitTime alone.
        StartAutoReload(0f);
    }

    IEnumerator ReloadRoutine(float delay)
    {
        // With a fire rate of 0.1 and a wait time of 0.5, the reload starts 0.6 seconds after the
        // shot.
        yield return new WaitForSeconds(delay + _autoReloadWaitTime);
        WeaponViewManager.Instance.StartReload();
    }

    public bool HasAmmo()
    {
        return CurrentWeapon.AmmoData.Clip > 0 || CurrentWeapon.Unlimited == true;
    }

    public bool CanFire()
    {
        // Scoping blocks firing for every weapon type except shotguns.
        return _isWeaponBeingSwitched == false && (IsScoped == false || CurrentWeapon.WeaponType == WeaponType.Shotgun) && HasAmmo() == true;
    }

    public bool CanReload()
    {
        // Reloading needs no switch in progress, a clip that is not full, no scope, a non-melee
        // weapon, limited ammo, and rounds left in reserve.
        return _isWeaponBeingSwitched == false && IsAmmoFull() == false && IsScoped == false && CurrentWeapon.SlotType != WeaponSlot.Melee
            && IsOutOfAmmo() == false && CurrentWeapon.Unlimited == false && IsSpareAmmoDepleted() == false;
    }

    public bool IsLastRoundInClip()
    {
        return CurrentWeapon.AmmoData.Clip == 1;
    }

    public bool IsSpareAmmoDepleted()
    {
        return CurrentWeapon.AmmoData.Reserve == 0;
    }

    public WeaponData CurrentWeapon
    {
        get
        {
            // Returns null before setup and while the selection is still at its initial value of
            // -1.
            if (!_setup)
            {
                return null;
            }
            if (CurrentSelectedWeapon < 0 || CurrentSelectedWeapon > _weaponsDictionary.Count - 1)
            {
                return null;
            }
            return _weaponsDictionary[(WeaponSlot)CurrentSelectedWeapon];
        }
    }
    #endregion
}
