/*
 * Keeps a lookup of weapon skins by integer ID, filled once in Awake from the list assigned in the
 * inspector. Callers reach it through the static Instance, then fetch a skin by ID or a weapon's
 * default skin; calls made before Awake runs find an empty table.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponSkinManager : MonoBehaviour
{
    //-: [FIELDS]  ----------------------------    
    private static WeaponSkinManager _instance;

    [SerializeField]
    private List<WeaponSkinData> _allSkins = new List<WeaponSkinData>();
    //-: [FIELDS]  ----------------------------   
    private Dictionary<int, WeaponSkinData> all = new Dictionary<int, WeaponSkinData>();
    //-: [PROPERTIES]  ----------------------------   
    public static WeaponSkinManager Instance
    {
        get
        {
            // The first access searches the scene and caches the result; if none is found it stays
            // null and the search repeats on each access.
            if (!_instance) _instance = FindObjectOfType<WeaponSkinManager>();
            return _instance;
        }
    }
    //-: [UNITY FUNCTIONS]   ----------------------------   
    private void Awake()
    {
        if (_allSkins.Count == 0)
        {
            Debug.LogError("No skin is assigned!");
            return;
        }
        for (int i = 0; i < _allSkins.Count; i++)
        {
            // Dictionary.Add throws on a repeated ID, which stops filling at that entry.
            all.Add(_allSkins[i].ID, _allSkins[i]);
        }
    }

    //-: [FUNCTIONS]   ----------------------------
    /// <summary>
    /// Get a skin data from the id
    /// </summary>
    /// <param name="ID">Id of the skin</param>
    /// <returns></returns>
    public WeaponSkinData GetSkin(int ID)
    {
        if (all.ContainsKey(ID))
        {
            return all[ID];
        }
        else
        {
            Debug.LogError("Requested id is not in the list! ID: " + ID);
            // Returns default(WeaponSkinData) instead of throwing, so callers must check the
            // result.
            return default(WeaponSkinData);
        }
    }

    /// <summary>
    /// Get the default skin of the given weapon
    /// </summary>
    /// <param name="weaponData"></param>
    /// <returns></returns>
    public WeaponSkinData GetDefaultSkin(WeaponData weaponData)
    {
        // If several defaults match, whichever the dictionary enumerates first wins.
        foreach (KeyValuePair<int, WeaponSkinData> skin in all)
        {
            if (skin.Value.WeaponData == weaponData && skin.Value.IsDefault)
            {
                return skin.Value;
            }
        }

        Debug.LogError("Requested weapon is not in the list! ID: " + weaponData.ID);
        // Falls back to the skin with ID 0; the indexer throws KeyNotFoundException if none has
        // that ID.
        return all[0];
    }

    public Dictionary<int, WeaponSkinData> SkinTableView
    {
        get
        {
            // Returns the live table, so changes made through it affect every lookup.
            return all;
        }
    }
}
