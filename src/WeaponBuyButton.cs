/*
 * Fills a UI button with one weapon's name, price and sprite, then recolours it to show whether it
 * can be bought. Init stores the weapon and writes the labels, and SetBuyability changes only
 * colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponBuyButton : MonoBehaviour
{
    [SerializeField]
    private WeaponData _weaponData;

    [SerializeField]
    private Text _nameText;

    [SerializeField]
    private Text _costText;

    [SerializeField]
    private Image _image;

    public Button Button;

    /// <summary>
    /// Returns the weapon Init last stored, or the one assigned in the Inspector if Init has not
    /// run.
    /// </summary>
    public WeaponData Weapon
    {
        get
        {
            return _weaponData;
        }
    }

    public void Init(
        WeaponData weaponData,
        bool shouldShowCost
    )
    {
        _weaponData = weaponData;
        _nameText.text = weaponData.name;
        _costText.gameObject.SetActive(shouldShowCost);
        // The price is written even when the cost text is hidden.
        _costText.text = weaponData.Price.ToString();
        _image.sprite = weaponData.WeaponSprite;
    }

    public void SetBuyability(
        bool canBuy,
        Color buttonColor
    )
    {
        if (canBuy)
        {
            _costText.color = Color.green;
        }
        else 
        {
            _costText.color = Color.red;
        }
        
        // The caller chooses the button tint, while canBuy only sets the cost text to green or
        // red.
        Button.image.color = buttonColor;
    }
}
