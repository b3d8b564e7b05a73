/*
 * A single entry in a weapon-skin list. It is bound to a WeaponSkinData and to a model object, and
 * shows the skin's texture with either the skin's name or a supplied unlock string as its caption.
 * When its button is clicked, it writes the chosen weapon name and skin id into WeaponPanel's
 * static fields and puts the skin's material on the model's renderer. The static SelectedSkin
 * tracks which entry is highlighted, and each select method un-highlights that entry before taking
 * over. Init or one of the BindSkinEntry variants must run before any click, because the select
 * methods read mSkinData and mSkinRenderer, which only a bind sets. Each bind variant wires a
 * different select method to the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinMenuItem : MonoBehaviour
{
    [SerializeField]
    private RawImage _image;

    [SerializeField]
    private Text _text;

    [SerializeField]
    private Button _button;

    /// <summary>
    /// Tinted with _normalColor or _selectedColor by the select methods; other entries also write
    /// it through SelectedSkin when they take over the highlight.
    /// </summary>
    public Image BorderImage;

    /// <summary>
    /// Border colour given to the previously selected entry when this one is clicked, so the
    /// outgoing entry gets this entry's colour, not its own.
    /// </summary>
    [SerializeField]
    private Color _normalColor;

    [SerializeField]
    private Color _selectedColor;

    /// <summary>
    /// Shared by every entry: the one most recently clicked, null until the first click; each
    /// select method reads it to reset the old entry's border before replacing it.
    /// </summary>
    public static SkinMenuItem SelectedSkin;

    /// <summary>
    /// Guards the click listener wiring: Init adds SetSkinForWeapon only while this is false and
    /// then sets it, so a second Init call on the same entry adds no second listener.
    /// </summary>
    private bool IsUnlocked;

    private WeaponSkinData mSkinData;

    /// <summary>
    /// Renderer whose material a click replaces; taken from the model object passed to a bind call.
    /// </summary>
    private Renderer mSkinRenderer;

    public WeaponSkinData SkinData
    {
        get
        {
            return this.mSkinData;
        }
    }

    /// <summary>
    /// Binds the entry to a skin and to the model that previews it. A skin whose IsEnabled is false
    /// shows the unlock string and has its text forced on; for example, with IsEnabled false and
    /// unlock "Unlocks at level 10" the label reads that string. An enabled skin shows
    /// mSkinData.name and leaves the text component's enabled state unchanged.
    /// </summary>
    public void Init(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        this.mSkinData = skinData;
        // GetComponentInChildren searches modObj itself and then its children depth-first,
        // returning the first Renderer found.
        this.mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!this.IsUnlocked)
        {
            this._button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.SetSkinForWeapon));
            this.IsUnlocked = true;
        }
        this._image.texture = this.mSkinData.SkinSprite;
        this._text.text = ((!skinData.IsEnabled) ? unlock : this.mSkinData.name);
        if (!skinData.IsEnabled)
        {
            this._text.enabled = true;
        }
    }

    private void OnDestroy()
    {
        // A fresh UnityAction over the same target and method compares equal to the one Init
        // added, so this call removes that listener.
        this._button.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.SetSkinForWeapon));
    }

    /// <summary>
    /// This and the six accessors after it all return the same bound mSkinData as the SkinData
    /// property, or null before any bind.
    /// </summary>
    public WeaponSkinData CurrentSkinData()
    {
        return mSkinData;
    }

    public WeaponSkinData ActiveSkinData()
    {
        return mSkinData;
    }

    public WeaponSkinData StoredSkinData()
    {
        return mSkinData;
    }

    public WeaponSkinData AssignedSkinData()
    {
        return mSkinData;
    }

    public WeaponSkinData HeldSkinData()
    {
        return mSkinData;
    }

    public WeaponSkinData BoundSkinData()
    {
        return mSkinData;
    }

    public WeaponSkinData CachedSkinData()
    {
        return mSkinData;
    }

    /// <summary>
    /// Follows Init's steps but reads the texture and enabled state through WeaponSkinData getter
    /// methods, wires SelectConfirmedSkin to the button, and leaves the guard flag false after
    /// wiring.
    /// </summary>
    public void BindSkinEntry(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectConfirmedSkin);
            IsUnlocked = false;
        }
        _image.texture = mSkinData.GetImageTexture02();
        _text.text = skinData.GetIsEnabled01() ? mSkinData.name : unlock;
        if (!skinData.GetIsEnabled03())
        {
            _text.enabled = true;
        }
    }

    /// <summary>
    /// Same shape as BindSkinEntry; clicks go to SelectSkinWithId.
    /// </summary>
    public void BindSkinEntryOnline(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectSkinWithId);
            IsUnlocked = false;
        }
        _image.texture = mSkinData.GetImageTexture02();
        _text.text = skinData.GetIsEnabled06() ? mSkinData.name : unlock;
        if (!skinData.GetIsEnabled03())
        {
            _text.enabled = true;
        }
    }

    /// <summary>
    /// Wires SelectDefaultSkin; a skin whose IsEnabled is false has its caption text switched off,
    /// so the unlock string is set but not shown.
    /// </summary>
    public void BindSkinEntryLocked(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectDefaultSkin);
            IsUnlocked = true;
        }
        _image.texture = mSkinData.GetImageTexture02();
        _text.text = skinData.GetIsEnabled03() ? mSkinData.name : unlock;
        if (!skinData.IsEnabled)
        {
            _text.enabled = false;
        }
    }

    /// <summary>
    /// Records this skin as the last weapon choice in WeaponPanel's static fields, moves the
    /// highlight here, and applies the skin's material to the model. When its enabled checks fail,
    /// an empty weapon name and skin id 1 are stored in place of the real ones.
    /// </summary>
    public void SelectStandardSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled05()) ? string.Empty : this.mSkinData.GetWeaponData09().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.IsEnabled) ? 1 : this.mSkinData.GetId01());
        // The old entry is reset before SelectedSkin is replaced. If this entry was already
        // selected, its border goes to normal and straight back to selected, so clicking it twice
        // keeps it highlighted.
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        // Writing sharedMaterial swaps the renderer's material without making a per-renderer copy.
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial06();
    }

    /// <summary>
    /// Wires SelectDefaultSkin and uses the first image texture getter; the caption is hidden, not
    /// forced on, when its enabled check fails.
    /// </summary>
    public void BindSkinEntryOwned(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectDefaultSkin);
            IsUnlocked = false;
        }
        _image.texture = mSkinData.GetImageTexture01();
        _text.text = skinData.GetIsEnabled03() ? mSkinData.name : unlock;
        if (!skinData.GetIsEnabled02())
        {
            _text.enabled = false;
        }
    }

    /// <summary>
    /// Wires SelectStandardSkin and sets the guard flag after wiring, as Init does.
    /// </summary>
    public void BindSkinEntryPreview(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectStandardSkin);
            IsUnlocked = true;
        }
        _image.texture = mSkinData.GetImageTexture02();
        _text.text = skinData.GetIsEnabled02() ? mSkinData.name : unlock;
        if (!skinData.IsEnabled)
        {
            _text.enabled = true;
        }
    }

    /// <summary>
    /// Same flow as SelectStandardSkin, but a failed enabled check stores skin id 0 rather than 1.
    /// </summary>
    public void SelectDefaultSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled02()) ? string.Empty : this.mSkinData.GetWeaponData05().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled06()) ? 0 : this.mSkinData.GetId03());
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial04();
    }

    public void SelectThirdPersonSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled06()) ? string.Empty : this.mSkinData.GetWeaponData09().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled04()) ? 0 : this.mSkinData.GetId03());
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.ThirdPersonMaterial;
    }

    /// <summary>
    /// Wires SelectSkinWithId, the same handler BindSkinEntryOnline uses, and draws the third image
    /// texture.
    /// </summary>
    public void BindSkinEntryCompact(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectSkinWithId);
            IsUnlocked = false;
        }
        _image.texture = mSkinData.GetImageTexture03();
        _text.text = skinData.GetIsEnabled01() ? mSkinData.name : unlock;
        if (!skinData.IsEnabled)
        {
            _text.enabled = true;
        }
    }

    public void SelectAlternateSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled02()) ? string.Empty : this.mSkinData.GetWeaponData08().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.IsEnabled) ? 1 : this.mSkinData.GetId01());
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial04();
    }

    public void SelectConfirmedSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.IsEnabled) ? string.Empty : this.mSkinData.GetWeaponData02().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled05()) ? 1 : this.mSkinData.GetId05());
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial01();
    }

    /// <summary>
    /// The handler Init wires. It uses the plain IsEnabled, WeaponData, ID and ThirdPersonMaterial
    /// members and stores an empty name and id 0 for a disabled skin.
    /// </summary>
    public void SetSkinForWeapon()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.IsEnabled) ? string.Empty : this.mSkinData.WeaponData.name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.IsEnabled) ? 0 : this.mSkinData.ID);
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.ThirdPersonMaterial;
    }

    /// <summary>
    /// One enabled check decides both values, so the name and id are either both real or both empty
    /// and 0.
    /// </summary>
    public void SelectSkinWithId()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled03()) ? string.Empty : this.mSkinData.GetWeaponData02().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled03()) ? 0 : this.mSkinData.ID);
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial01();
    }

    public void BindSkinEntryHighlighted(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectConfirmedSkin);
            IsUnlocked = false;
        }
        _image.texture = mSkinData.GetImageTexture01();
        _text.text = skinData.GetIsEnabled02() ? mSkinData.name : unlock;
        if (!skinData.IsEnabled)
        {
            _text.enabled = false;
        }
    }

    /// <summary>
    /// Wires SelectFallbackSkin, draws the fourth image texture, and hides the caption when its
    /// enabled check fails.
    /// </summary>
    public void BindSkinEntryTextOnly(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectFallbackSkin);
            IsUnlocked = true;
        }
        _image.texture = mSkinData.GetImageTexture04();
        _text.text = skinData.GetIsEnabled04() ? mSkinData.name : unlock;
        if (!skinData.GetIsEnabled01())
        {
            _text.enabled = false;
        }
    }

    public void SelectLevelSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled01()) ? string.Empty : this.mSkinData.GetWeaponData03().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled01()) ? 1 : this.mSkinData.GetId04());
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial06();
    }

    public void SelectListedSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled06()) ? string.Empty : this.mSkinData.GetWeaponData03().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled02()) ? 1 : this.mSkinData.GetId06());
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial04();
    }

    public void SelectFallbackSkin()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled05()) ? string.Empty : this.mSkinData.GetWeaponData05().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled05()) ? 1 : this.mSkinData.GetId01());
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial05();
    }

    /// <summary>
    /// The name and id use different enabled checks, so a real id can be stored alongside an empty
    /// name; the fallback id here is 1.
    /// </summary>
    public void SelectSkinById()
    {
        WeaponPanel.lastWeaponName = ((!this.mSkinData.GetIsEnabled02()) ? string.Empty : this.mSkinData.GetWeaponData03().name);
        WeaponPanel.lastWeaponSkinId = ((!this.mSkinData.GetIsEnabled06()) ? 1 : this.mSkinData.ID);
        if (SkinMenuItem.SelectedSkin != null)
        {
            SkinMenuItem.SelectedSkin.BorderImage.color = this._normalColor;
        }
        SkinMenuItem.SelectedSkin = this;
        this.BorderImage.color = this._selectedColor;
        this.mSkinRenderer.sharedMaterial = this.mSkinData.GetThirdPersonMaterial01();
    }

    /// <summary>
    /// Wires SelectAlternateSkin; when IsEnabled is false, the caption is set to the unlock string
    /// but the text component is switched off.
    /// </summary>
    public void BindSkinEntryDisabled(WeaponSkinData skinData, GameObject modObj, string unlock)
    {
        mSkinData = skinData;
        mSkinRenderer = modObj.GetComponentInChildren<Renderer>();
        if (!IsUnlocked)
        {
            _button.onClick.AddListener(SelectAlternateSkin);
            IsUnlocked = false;
        }
        _image.texture = mSkinData.GetImageTexture05();
        _text.text = skinData.IsEnabled ? mSkinData.name : unlock;
        if (!skinData.IsEnabled)
        {
            _text.enabled = false;
        }
    }
}
