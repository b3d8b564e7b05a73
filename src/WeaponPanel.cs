using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using I2.Loc;



/// <summary>
/// Builds one menu entry per WeaponMenuItem found under gameDataParent and files each entry into
/// the panel for its weapon type. It tracks which entry is selected and rebuilds the skin buttons
/// for that weapon whenever the selection changes.
/// </summary>
public class WeaponPanel : MonoBehaviour
{
    [SerializeField] private GameObject weaponItemPrefab;

    [Space]
    [SerializeField]
    private Transform pistolsPanel;

    [SerializeField]
    private Transform submachinePanel;

    [SerializeField]
    private Transform riflesPanel;

    [SerializeField]
    private Transform shotgunsPanel;

    [SerializeField]
    private Transform snipersPanel;

    [SerializeField]
    private Transform othersPanel;

    [Space]
    public GameObject gameDataParent;

    [SerializeField]
    [Space]
    private Button buyButton;

    [SerializeField] private Button equipButton;

    [SerializeField] private Button equippedButton;

    [Space]
    [SerializeField] private Button rifleButton;

    /// <summary>
    /// Holds the created entries in GetComponentsInChildren order. ShowItems and WaitingForSelect
    /// search this order, so the first match of a type or ID is the one picked.
    /// </summary>
    List<WeaponItem> itemList1 = new List<WeaponItem>();

    WeaponMenuItem[] allWeapons;

    WeaponItem activeItem;

    Button lastButton;

    /// <summary>
    /// Makes CreateItemsForPanels run only once, whether Start or SelectSkinWeapon calls it first.
    /// </summary>
    bool itemsCreated;

    [Space]
    [SerializeField] private RectTransform _skinPanel;
    [SerializeField] private GameObject _skinButtonPrefab;
    [SerializeField] private WeaponSkinData[] _allSkinData;
    List<SkinMenuItem> allSkinButton = new List<SkinMenuItem>();

    private IEnumerator coroutineTimer;

    private IEnumerator selectRoutine;

    [SerializeField]
    private LocalizedString _comingSoon;

    /// <summary>
    /// These are static, so every WeaponPanel shares them. EquipWeaponSkin saves this name and skin
    /// ID as a pair.
    /// </summary>
    public static string lastWeaponName;
    public static int lastWeaponSkinId = 0;

    [SerializeField]
    private LocalizedString _localizeSkinBuyTitle;

    [SerializeField]
    private LocalizedString _localizeSkinBuyDescription;

    /// <summary>
    /// Saves a default skin ID under "Skin_" plus the weapon asset name, but only where no key
    /// exists yet, so a skin the player already chose is kept. If two default entries share a
    /// weapon, the earlier one in _allSkinData wins, because the later one finds the key already
    /// set.
    /// </summary>
    public void RegisterDefaultSkins()
    {
        for (int i = 0; i < _allSkinData.Length; i++)
        {
            if (!PlayerPrefs.HasKey("Skin_" + _allSkinData[i].WeaponData.name) && _allSkinData[i].IsDefault)
            {
                PlayerPrefs.SetInt("Skin_" + _allSkinData[i].WeaponData.name, _allSkinData[i].ID);
            }

        }
    }

    public void Click_Play()
    {
        CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Mode);
    }

    /// <summary>
    /// OnEnable runs before Start. On the first enable itemList1 is still empty, so ShowItems only
    /// toggles the panels, and Start then selects the first rifle.
    /// </summary>
    void OnEnable()
    {
        if (activeItem == null)
        {
            ShowItems(WeaponType.Rifle);
            Click_Activate(rifleButton);
        }
    }

    /// <summary>
    /// Hides the previous weapon model and highlight, then shows the new ones. It also replaces the
    /// skin buttons with one per skin entry whose WeaponData matches this weapon.
    /// </summary>
    public void ChangeSelectedWeapon(WeaponItem newSelectedItem)
    {
        if (activeItem != null)
        {
            activeItem._activeImage.enabled = false;
            activeItem.WeaponMenuItem.weaponObject.SetActive(false);
        }

        activeItem = newSelectedItem;

        activeItem._activeImage.enabled = true;
        activeItem.WeaponMenuItem.weaponObject.SetActive(true);

        // Destroy is deferred to the end of the frame, so the children stay in place while this
        // loop runs over them.
        foreach (RectTransform item in _skinPanel)
        {
            Destroy(item.gameObject);
        }
        // Cleared here so indexes into allSkinButton, which WaitingForSelect uses, refer only to
        // the new weapon's buttons.
        allSkinButton.Clear();

        for (int i = 0; i < _allSkinData.Length; i++)
        {
            if (_allSkinData[i].WeaponData == activeItem.WeaponMenuItem.Weapon)
            {
                var skinBtn = Instantiate(_skinButtonPrefab, _skinPanel);
                var skinMenu = skinBtn.GetComponent<SkinMenuItem>();
                allSkinButton.Add(skinMenu);
                skinMenu.Init(_allSkinData[i], activeItem.WeaponMenuItem.weaponObject, _comingSoon);
            }
        }
    }

    /// <summary>
    /// The parameter shadows the field, hence the this. prefix. The highlight is found as a child
    /// named "ActiveImage", and that child must exist on every button passed in.
    /// </summary>
    public void Click_Activate(Button lastButton)
    {
        if (this.lastButton != null)
        {
            this.lastButton.transform.Find("ActiveImage").GetComponent<Image>().enabled = false;
        }

        this.lastButton = lastButton;

        this.lastButton.transform.Find("ActiveImage").GetComponent<Image>().enabled = true;
    }

    void Start()
    {
        CreateItemsForPanels();
    }

    /// <summary>
    /// Any type not listed falls into othersPanel, just as Special does.
    /// </summary>
    private Transform GetObjectPanel(WeaponType weaponType)
    {
        switch (weaponType)
        {
            case WeaponType.Pistol:
                return pistolsPanel;
            case WeaponType.Submachine:
                return submachinePanel;
            case WeaponType.Rifle:
                return riflesPanel;
            case WeaponType.Shotgun:
                return shotgunsPanel;
            case WeaponType.SniperRifle:
                return snipersPanel;
            case WeaponType.Special:
                return othersPanel;
            default:
                return othersPanel;
        }
    }

    private void CreateItemsForPanels()
    {
        if (itemsCreated)
            return;

        itemsCreated = true;

        // Ensures only the first rifle found becomes the starting selection.
        bool isActivated = false;

        allWeapons = gameDataParent.GetComponentsInChildren<WeaponMenuItem>();

        foreach (WeaponMenuItem item in allWeapons)
        {
            WeaponItem item1 = Instantiate(weaponItemPrefab, GetObjectPanel(item.Weapon.WeaponType)).GetComponent<WeaponItem>();

            item1.Init(item.gameObject.name, item.weaponSprite, item.Weapon.Damage, item.Weapon.FireRate, item.Weapon.Range);

            item1._weaponImage.sprite = item.weaponSprite;

            item1._weaponName.text = item.gameObject.name;

            item1.WeaponMenuItem = item;

            // Skipped when something is already selected, so an earlier selection is not
            // overridden.
            if (activeItem == null && item.Weapon.WeaponType == WeaponType.Rifle && !isActivated)
            {
                isActivated = true;

                activeItem = item1;

                activeItem._activeImage.enabled = true;

                activeItem.WeaponMenuItem.weaponObject.SetActive(true);
            }

            itemList1.Add(item1);
        }
    }

    /// <summary>
    /// Shows only the panel for this type, then clicks the first entry of that type. If no entry
    /// has the type, the panels still switch but the selection stays as it was.
    /// </summary>
    private void ShowItems(WeaponType weaponType)
    {
        if (weaponType == WeaponType.Rifle)
        {
            Click_Activate(rifleButton);
        }

        pistolsPanel.gameObject.SetActive(weaponType == WeaponType.Pistol);
        submachinePanel.gameObject.SetActive(weaponType == WeaponType.Submachine);
        riflesPanel.gameObject.SetActive(weaponType == WeaponType.Rifle);
        shotgunsPanel.gameObject.SetActive(weaponType == WeaponType.Shotgun);
        snipersPanel.gameObject.SetActive(weaponType == WeaponType.SniperRifle);
        othersPanel.gameObject.SetActive(weaponType == WeaponType.Special);

        for (int i = 0; i < itemList1.Count; i++)
        {
            if (itemList1[i].WeaponMenuItem.Weapon.WeaponType == weaponType)
            {
                itemList1[i].OnClick();
                return;
            }
        }
    }

    /// <summary>
    /// The int comes from the UI event and is cast directly, so it must equal a WeaponType value.
    /// For example, passing the Rifle value shows riflesPanel.
    /// </summary>
    public void Click_PanelButton(int weaponType)
    {
        SoundManager.Instance.PlayClickSound();
        ShowItems((WeaponType)weaponType);
    }

    /// <summary>
    /// Waits a frame, then clicks the weapon whose ID matches. The 0.2-second wait gives
    /// ChangeSelectedWeapon time to rebuild the skin buttons before they are read. If no weapon has
    /// this ID, the routine ends without changes.
    /// </summary>
    public IEnumerator WaitingForSelect(int id)
    {
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < itemList1.Count; i++)
        {
            if (itemList1[i].WeaponMenuItem.Weapon.ID != id)
                continue;

            itemList1[i].OnClick();

            yield return new WaitForEndOfFrame();

            yield return new WaitForSeconds(0.2f);

            // Starts at index 1, so the first skin button is never chosen. The first enabled
            // button after it is applied, then equipped one second later.
            for (int j = 1; j < allSkinButton.Count; j++)
            {
                if (allSkinButton[j].SkinData.IsEnabled)
                {
                    allSkinButton[j].SetSkinForWeapon();

                    yield return new WaitForEndOfFrame();

                    yield return new WaitForSeconds(1f);

                    EquipWeaponSkin();
                    break;
                }
            }

            break;
        }
    }

    /// <summary>
    /// Switches to the given weapon type after a two-second delay.
    /// </summary>
    private IEnumerator DelayedActive(int weaponType)
    {
        yield return new WaitForSeconds(2f);

        ShowItems((WeaponType)weaponType);
    }

    /// <summary>
    /// Creates the entries first in case this runs before Start. Any previous selection routine is
    /// stopped so only one runs. It runs on the main menu object, which keeps it alive while this
    /// panel is inactive.
    /// </summary>
    public void SelectSkinWeapon(int id)
    {
        CreateItemsForPanels();

        if (selectRoutine != null)
            CriStrike_MainMenu.Instance.StopCoroutine(selectRoutine);

        selectRoutine = WaitingForSelect(id);

        CriStrike_MainMenu.Instance.StartCoroutine(selectRoutine);

        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary["Is Experienced Player"] = PlayerPrefsStore.IsExperiencedPlayer;
        dictionary["Action Type"] = "Skin (New) Button";
        AppMetrica.Instance.ReportEvent("Main Menu", dictionary);
    }

    /// <summary>
    /// Writes the skin ID under the same "Skin_" key format that RegisterDefaultSkins uses. It then
    /// shows the skin-bought popup.
    /// </summary>
    public void EquipWeaponSkin()
    {
        if (lastWeaponName == string.Empty)
            return;

        PlayerPrefs.SetInt("Skin_" + lastWeaponName, lastWeaponSkinId);

        InfoBoxPopup.Instance.Show(_localizeSkinBuyTitle, _localizeSkinBuyDescription);
    }
}
