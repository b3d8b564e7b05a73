/*
 * Binds one weapon-category button to a single panel GameObject and toggles that panel while
 * restyling the button. The Populate, PopulatePanel-style and Init methods each store the sprite,
 * panel and weapon type. Every panel getter, the PanelObject property and the Show/Hide helpers
 * read or write the same panelObject field. Each Apply*Style method and SetSelected take a
 * selected flag and a color: the flag picks the icon scale and a panel show or hide, and the color
 * is applied in both branches.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WeaponTypeButton : MonoBehaviour
{
    public List<WeaponBuyButton> WeaponBuyButtons = new List<WeaponBuyButton>();
    public Button Button;
    public Image Image;

    /// <summary>
    /// The one panel reference behind every getter and Show/Hide helper. It stays null until one of
    /// the populate methods or Init runs, and each show/hide call dereferences it, so the button
    /// must be populated before any style is applied.
    /// </summary>
    private GameObject panelObject;

    public WeaponType MyType;

    /// <summary>
    /// Uniform scales for the icon. Selected is 1.2, so an icon laid out at 100 px draws at 120 px,
    /// and deselecting returns it to 100 px.
    /// </summary>
    private static readonly Vector3 s_NormalScale = new Vector3(1f, 1f, 1f);
    private static readonly Vector3 s_SelectedScale = new Vector3(1.2f, 1.2f, 1.2f);

    /// <summary>
    /// In both branches the panel ends inactive, so only the icon scale and the button color differ
    /// between selected and not.
    /// </summary>
    public void ApplyHoverStyle(bool selected, Color color)
    {
        if (selected)
        {
            HideTargetPanel();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            HideCurrentPanel();
            Image.transform.localScale = s_NormalScale;
        }
        // The tint goes to the Button's own target image, not to the icon Image whose scale
        // changed above.
        Button.image.color = color;
    }

    public void HideCurrentPanel()
    {
        GetCurrentPanel().SetActive(false);
    }

    /// <summary>
    /// Like the hover style, both branches deactivate the panel.
    /// </summary>
    public void ApplyPressedStyle(bool selected, Color color)
    {
        if (selected)
        {
            HideTargetPanel();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            DisablePanel();
            Image.transform.localScale = s_NormalScale;
        }
        Button.image.color = color;
    }

    public void ShowBackupPanel()
    {
        GetBackupPanel().SetActive(true);
    }

    public void HideLinkedPanel()
    {
        GetSecondaryPanel().SetActive(false);
    }

    /// <summary>
    /// Deactivates the panel whether or not the button is selected.
    /// </summary>
    public void ApplyLockedStyle(bool selected, Color color)
    {
        if (selected)
        {
            HidePanelObject();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            DisablePanel();
            Image.transform.localScale = s_NormalScale;
        }
        Button.image.color = color;
    }

    /// <summary>
    /// Shows the panel when selected and hides it otherwise, the same effect as SetSelected.
    /// </summary>
    public void ApplyActiveStyle(bool selected, Color color)
    {
        if (selected)
        {
            ActivatePanel();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            DisablePanel();
            Image.transform.localScale = s_NormalScale;
        }
        Button.image.color = color;
    }

    /// <summary>
    /// Sets the icon sprite, the panel and the type. Init and the other Populate variants make
    /// these same three assignments and differ only in which setter path they use.
    /// </summary>
    public void Populate(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        StorePanel(panel);
        MyType = type;
    }

    public void HideDetailPanel()
    {
        GetSecondaryPanel().SetActive(false);
    }

    /// <summary>
    /// Activates the panel when selected and deactivates it otherwise, through the shared
    /// reference.
    /// </summary>
    public void ApplyFocusStyle(bool selected, Color color)
    {
        if (selected)
        {
            ActivatePanel();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            HideDetailPanel();
            Image.transform.localScale = s_NormalScale;
        }
        Button.image.color = color;
    }

    /// <summary>
    /// These three setters all write the same field, so any of them replaces the panel the others
    /// stored.
    /// </summary>
    private void StorePanel(GameObject panel) { panelObject = panel; }
    private void AssignPanel(GameObject panel) { panelObject = panel; }
    private void SetPanel(GameObject panel) { panelObject = panel; }

    /// <summary>
    /// Every getter returns the same reference, so a panel hidden through one getter and shown
    /// through another is the same GameObject.
    /// </summary>
    public GameObject GetTargetPanel() { return panelObject; }
    public GameObject GetAltPanel() { return panelObject; }
    public GameObject GetSecondaryPanel() { return panelObject; }
    public GameObject GetCurrentPanel() { return panelObject; }
    public GameObject GetLinkedPanel() { return panelObject; }
    public GameObject GetDetailPanel() { return panelObject; }
    public GameObject GetBackupPanel() { return panelObject; }
    public GameObject GetMainPanel() { return panelObject; }
    public GameObject PanelObject { get { return panelObject; } private set { panelObject = value; } }
    public GameObject GetDefaultPanel() { return panelObject; }

    public void Init(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        PanelObject = panel;
        MyType = type;
    }

    public void PopulateAlt(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        PanelObject = panel;
        MyType = type;
    }

    public void PopulateStore(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        PanelObject = panel;
        MyType = type;
    }

    public void ActivatePanel()
    {
        PanelObject.SetActive(true);
    }

    public void DisablePanel()
    {
        PanelObject.SetActive(false);
    }

    public void PopulateDirect(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        PanelObject = panel;
        MyType = type;
    }

    public void PopulateViaOlg(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        SetPanel(panel);
        MyType = type;
    }

    public void PopulateFromPanel(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        StorePanel(panel);
        MyType = type;
    }

    public void PopulateAndAssign(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        AssignPanel(panel);
        MyType = type;
    }

    public void PopulateFinal(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        StorePanel(panel);
        MyType = type;
    }

    public void HideTargetPanel()
    {
        GetTargetPanel().SetActive(false);
    }

    public void HidePanelObject()
    {
        PanelObject.SetActive(false);
    }
    
    /// <summary>
    /// Activates the panel when selected and deactivates it otherwise.
    /// </summary>
    public void ApplyDisabledStyle(bool selected, Color color)
    {
        if (selected)
        {
            ShowMainPanel();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            HideLinkedPanel();
            Image.transform.localScale = s_NormalScale;
        }
        Button.image.color = color;
    }

    public void ShowMainPanel()
    {
        GetMainPanel().SetActive(true);
    }
    
    /// <summary>
    /// The panel is set active in both branches; only the scale differs.
    /// </summary>
    public void ApplyBlinkStyle(bool selected, Color color)
    {
        if (selected)
        {
            ShowMainPanel();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            ShowBackupPanel();
            Image.transform.localScale = s_NormalScale;
        }
        Button.image.color = color;
    }

    public void PopulateWithSetter(Sprite sprite, GameObject panel, WeaponType type)
    {
        Image.sprite = sprite;
        AssignPanel(panel);
        MyType = type;
    }
    
    /// <summary>
    /// For example, SetSelected(true, c) activates the panel, scales the icon to 1.2 and tints the
    /// button c. SetSelected(false, c) deactivates the panel and restores scale 1.
    /// </summary>
    public void SetSelected(bool selected, Color color)
    {
        if (selected)
        {
            ActivatePanel();
            Image.transform.localScale = s_SelectedScale;
        }
        else
        {
            DisablePanel();
            Image.transform.localScale = s_NormalScale;
        }
        Button.image.color = color;
    }
}
