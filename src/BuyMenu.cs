using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//This script manages how the Buy Menu works
public class BuyMenu : MonoBehaviour {

    /// <summary>
    /// Pairs a category with its tab image; array order sets tab order.
    /// </summary>
    [Serializable]
    public struct WeaponTypeCategory {

        public WeaponType WeaponType;
        public Sprite CategoryImage;

        public WeaponTypeCategory( WeaponType p_weaponCategory, Sprite p_spriteImage )
        {

            this.WeaponType = p_weaponCategory;
            this.CategoryImage = p_spriteImage;
        }

    }

    //Prefab used for all of the buttons used to switch between weapon types
    [SerializeField] private GameObject WeaponTypeButtonPrefab;
    //Prefab used for all of the panels that hold the weapons for each "weapon category"
    [SerializeField] private GameObject WeaponListPanelPrefab;
    //Prefab used for the buttons the players use to buy weapons
    [SerializeField] private GameObject WeaponButtonPrefab;
    //List of all of the weapon categories/button pictures used to switch between them
    [SerializeField] private WeaponTypeCategory[] WeaponTypeList;
    //The color your weapon category button is before pressing it, or after clicking the button that opens to the next weapon category
    public Color DefaultWeaponTypeColor;
    //The color your weapon category button becomes when you click it
    public Color SelectedWeaponTypeColor;
    //The color your weapon button is before clicking it, or after clicking the button that opens another weapon
    public Color DefaultWeaponColor;
    //The color your weapon becomes when you click it
    public Color SelectedWeaponColor;

    public GameObject buyMenuPanel;
    public GameObject WeaponsPanel;
    public GameObject TypesPanel;
    public GameObject menuExitButton;

    WeaponTypeButton currentType;

    Dictionary<WeaponType, WeaponTypeButton> buttonDict = new Dictionary<WeaponType, WeaponTypeButton>();

    //This method is called and initializes the buy menu
    //It initalizes the weapon category buttons, with the weapon category names
    //It initializes the weapon buttons, that will make your player purchase those weapons
    //It then instantiates all of these buttons in separate panels, each with rays to the corresponding weapon category/weapon category button
    public void Init(WeaponData[] weaponDataArray)
    {
        for (int j = 0; j < WeaponTypeList.Length; j++)
        {
            var j2 = j;

            var weaponButtonScript = Instantiate(WeaponTypeButtonPrefab, TypesPanel.transform, false).GetComponent<WeaponTypeButton>();
            var weaponPanel = Instantiate(WeaponListPanelPrefab, WeaponsPanel.transform, false).GetComponent<InGameWeaponPanel>();

            weaponButtonScript.Init(WeaponTypeList[j2].CategoryImage, weaponPanel.gameObject, WeaponTypeList[j2].WeaponType);
            weaponButtonScript.DisablePanel();
            // The handler captures this iteration's weaponButtonScript, which is declared inside
            // the loop, so each tab selects its own category.
            weaponButtonScript.Button.onClick.AddListener(() => OnClick_WeaponType(weaponButtonScript.MyType));
            weaponButtonScript.SetSelected(false, DefaultWeaponTypeColor);

            for (int i = 0; i < weaponDataArray.Length; i++)
            {
                // A weapon whose type has no entry in WeaponTypeList gets no buy button at all.
                // Buttons keep the order of weaponDataArray.
                if(weaponDataArray[i].WeaponType == WeaponTypeList[j2].WeaponType)
                {
                    var weaponBuyButton = Instantiate(WeaponButtonPrefab, weaponPanel.Content, false).GetComponent<WeaponBuyButton>();

                    weaponBuyButton.Init(weaponDataArray[i], InGameController.Instance.CurrentGameMode.BuyWeaponsWithCurrency);

                    weaponButtonScript.WeaponBuyButtons.Add(weaponBuyButton);

                    // Each buy handler likewise keeps its own weaponBuyButton and reads its Weapon
                    // when clicked.
                    weaponBuyButton.Button.onClick.AddListener(() => OnClick_BuyButton( weaponBuyButton.Weapon));
                }
            }

            // Add throws if WeaponTypeList holds the same WeaponType twice, so each category may
            // appear only once.
            buttonDict.Add(WeaponTypeList[j2].WeaponType, weaponButtonScript);
        }

        // Opens the first category once every tab exists, so currentType is set before any
        // refresh. An empty WeaponTypeList throws here.
        OnClick_WeaponType(WeaponTypeList[0].WeaponType);

    }

    //This function is called to bring up the buy menu
    //It sets selected buttons on which weapon is selected and what category is opened
    public void Click_OpenBuyMenu()
    {
        buyMenuPanel.SetActive( true );
        // Money can change while the menu is closed, so affordability is recomputed on every open.
        // This throws if called before Init sets currentType.
        SetAllWeaponBuyability();
    }

    //This function is called when the x close buy menu button is clicked
    public void Close_BuyMenuButton()
    {
        buyMenuPanel.SetActive(false);
    }

    private void OnClick_WeaponType( WeaponType p_WeaponCategory )
    {
        // currentType is null only before the first category is selected.
        if (currentType != null)
        {
            currentType.SetSelected(false, DefaultWeaponTypeColor );
        }

        // The category must already be in buttonDict, so this only works after Init has built that
        // tab.
        currentType = buttonDict[p_WeaponCategory];

        currentType.SetSelected( true, SelectedWeaponTypeColor );
        // Only the current category's buttons are refreshed, so switching tabs has to update
        // affordability again.
        SetAllWeaponBuyability();
    }

    //This function is called each time a weapon button is pressed to buy a weapon
    //If the purchase goes through, it updates the buyability of each weapon button and closes the buy menu
    private void OnClick_BuyButton( WeaponData p_weaponData )
    {
        if (InGameDollarManager.Instance.AttemptToBuy(p_weaponData))
        {
            SetAllWeaponBuyability();
            SoundManager.Instance.PlayCashRegisterSound();
            Close_BuyMenuButton();
        }
    }

    //This function is called to show all of the weapon buttons in the weapon category you are viewing the weapons in, and sets the colors on each weapon button to be buyable/not buyable
    private void SetAllWeaponBuyability()
    {
        for (int i = 0; i < currentType.WeaponBuyButtons.Count; i++)
        {
            if (InGameDollarManager.Instance.CanBuy(currentType.WeaponBuyButtons[i].Weapon))
            {
                currentType.WeaponBuyButtons[i].SetBuyability( true, SelectedWeaponColor);
            }
            else
            {
                currentType.WeaponBuyButtons[i].SetBuyability( false, DefaultWeaponColor);
            }
        }
    }
}
