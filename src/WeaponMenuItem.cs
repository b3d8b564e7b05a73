/*
 * Keeps a weapon's locked or unlocked state in PlayerPrefs, keyed by the weapon data's name, and
 * lets UI buttons buy it with cash or gold. A purchase checks the lock and the balance, deducts
 * the cost, plays a sound, then marks the weapon unlocked and registers it with the player
 * profile.
 */
using UnityEngine;

public class WeaponMenuItem : MonoBehaviour {
    [SerializeField]
    WeaponData _weaponData;
    public Sprite weaponSprite;
    public GameObject weaponObject;

    [Header("Weapon Costs")]
    public int cashForUnlock;
    public int goldForUnlock;

    public WeaponData Weapon
    {
        get{ return _weaponData; }
    }

    public string WeaponPrefKey
    {
        get { return "PREFS_WEAPON_" + _weaponData.name; }
    }

    public bool IsUnlocked
    {
        get
        {
            if (!PlayerPrefs.HasKey(WeaponPrefKey))
            {
                // The first read stores a default: a weapon whose two costs are both zero starts
                // unlocked, and any nonzero cost starts locked.
                PlayerPrefs.SetString(WeaponPrefKey, (cashForUnlock == 0 && goldForUnlock == 0) ? "Unlocked" : "Locked");
            }
            return PlayerPrefs.GetString(WeaponPrefKey) == "Unlocked";
        }
    }

    public void Click_UnlockWithCashButton()
    {
        // A balance equal to the cost is enough, so 100 cash buys a 100-cash weapon and leaves 0.
        if (!IsUnlocked && PlayerProfile.Instance.Cash >= cashForUnlock)
        {
            PlayerProfile.Instance.SubCash(cashForUnlock);
            SoundManager.Instance.PlayCashRegisterSound();
            UnlockThisWeapon();
        }
    }

    public void Click_UnlockWithGoldButton()
    {
        if (!IsUnlocked && PlayerProfile.Instance.Gold >= goldForUnlock)
        {
            PlayerProfile.Instance.SubGold(goldForUnlock);
            SoundManager.Instance.PlayCashRegisterSound();
            UnlockThisWeapon();
        }
    }

    public void UnlockThisWeapon()
    {
        UnityEngine.PlayerPrefs.SetString(WeaponPrefKey, "Unlocked");
        PlayerProfile.Instance.AddWeaponIntoUnlockedList(this);
    }
}
