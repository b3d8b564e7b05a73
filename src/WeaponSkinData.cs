/*
 * Holds one weapon skin as a Unity asset: enabled and default flags, the WeaponData it belongs to,
 * a first-person and a third-person Material and a preview Texture, all set in the Inspector, plus
 * an integer ID that starts at -1 and can be changed at runtime. Reads go through properties and
 * many numbered getters that return the same fields. The Apply methods choose the first- or
 * third-person material from a CameraView and write it into slot 0 or 1 of a Renderer's shared
 * material array.
 */
using UnityEngine;

/// <summary>
/// Adds an entry to the editor's Create asset menu that makes a new instance with the default file
/// name "New Weapon Skin".
/// </summary>
[CreateAssetMenu(fileName = "New Weapon Skin")]
public class WeaponSkinData : ScriptableObject {
    #region Serialized Private

    /// <summary>
    /// Read by IsEnabled and GetIsEnabled01 to GetIsEnabled06; nothing in this class writes it
    /// after the Inspector does.
    /// </summary>
    [SerializeField]
    private bool _isEnabled;

    /// <summary>
    /// Read by IsDefault and GetIsDefault01 to GetIsDefault10; nothing in this class writes it
    /// after the Inspector does.
    /// </summary>
    [SerializeField]
    private bool _isDefault;

    [SerializeField]
    private WeaponData _weaponData;

    /// <summary>
    /// Every first-person branch of the Apply methods ends up reading this field, whichever getter
    /// it calls.
    /// </summary>
    [SerializeField]
    private Material _firstPersonMaterial;

    /// <summary>
    /// Every non-first-person branch of the Apply methods ends up reading this field, whichever
    /// getter it calls.
    /// </summary>
    [SerializeField]
    private Material _thirdPersonMaterial;

    [SerializeField]
    private Texture _image;

    #endregion

    #region Private

    /// <summary>
    /// Serialized like the Inspector fields, but starts at -1 and is the only field with write
    /// access, through ID and SetId01 to SetId06.
    /// </summary>
    [SerializeField]
    private int _id = -1;

    #endregion

    #region Public

    public WeaponData WeaponData {
        get { return _weaponData; }
    }

    public Material ThirdPersonMaterial {
        get { return _thirdPersonMaterial; }
    }

    public bool IsDefault {
        get { return _isDefault; }
    }

    public Material FirstPersonMaterial {
        get { return _firstPersonMaterial; }
    }

    [SerializeField]
    public bool IsEnabled {
        get { return _isEnabled; }
    }

    /// <summary>
    /// The setter stores any int unchecked, including negative values.
    /// </summary>
    public int ID {
        get { return _id; }
        set { _id = value; }
    }

    public Texture SkinSprite {
        get { return _image; }
    }

    /// <summary>
    /// GetWeaponData01 to GetWeaponData13 each return _weaponData, the same value as the WeaponData
    /// property.
    /// </summary>
    public WeaponData GetWeaponData01() {
        return _weaponData;
    }

    public WeaponData GetWeaponData02() {
        return _weaponData;
    }

    public WeaponData GetWeaponData03() {
        return _weaponData;
    }

    public WeaponData GetWeaponData04() {
        return _weaponData;
    }

    public WeaponData GetWeaponData05() {
        return _weaponData;
    }

    public WeaponData GetWeaponData06() {
        return _weaponData;
    }

    public WeaponData GetWeaponData07() {
        return _weaponData;
    }

    public WeaponData GetWeaponData08() {
        return _weaponData;
    }

    public WeaponData GetWeaponData09() {
        return _weaponData;
    }

    public WeaponData GetWeaponData10() {
        return _weaponData;
    }

    public WeaponData GetWeaponData11() {
        return _weaponData;
    }

    public WeaponData GetWeaponData12() {
        return _weaponData;
    }

    public WeaponData GetWeaponData13() {
        return _weaponData;
    }

    /// <summary>
    /// GetImageTexture01 to GetImageTexture05 each return _image, the same Texture that SkinSprite
    /// returns.
    /// </summary>
    public Texture GetImageTexture01() {
        return _image;
    }

    public Texture GetImageTexture02() {
        return _image;
    }

    public Texture GetImageTexture03() {
        return _image;
    }

    public Texture GetImageTexture04() {
        return _image;
    }

    public Texture GetImageTexture05() {
        return _image;
    }

    /// <summary>
    /// GetFirstPersonMaterial01 to GetFirstPersonMaterial09 each return _firstPersonMaterial,
    /// identical to FirstPersonMaterial.
    /// </summary>
    public Material GetFirstPersonMaterial01() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial02() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial03() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial04() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial05() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial06() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial07() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial08() {
        return _firstPersonMaterial;
    }

    public Material GetFirstPersonMaterial09() {
        return _firstPersonMaterial;
    }

    /// <summary>
    /// GetThirdPersonMaterial01 to GetThirdPersonMaterial06 each return _thirdPersonMaterial,
    /// identical to ThirdPersonMaterial.
    /// </summary>
    public Material GetThirdPersonMaterial01() {
        return _thirdPersonMaterial;
    }

    public Material GetThirdPersonMaterial02() {
        return _thirdPersonMaterial;
    }

    public Material GetThirdPersonMaterial03() {
        return _thirdPersonMaterial;
    }

    public Material GetThirdPersonMaterial04() {
        return _thirdPersonMaterial;
    }

    public Material GetThirdPersonMaterial05() {
        return _thirdPersonMaterial;
    }

    public Material GetThirdPersonMaterial06() {
        return _thirdPersonMaterial;
    }

    public bool GetIsDefault01() {
        return _isDefault;
    }

    public bool GetIsDefault02() {
        return _isDefault;
    }

    public bool GetIsDefault03() {
        return _isDefault;
    }

    public bool GetIsDefault04() {
        return _isDefault;
    }

    public bool GetIsDefault05() {
        return _isDefault;
    }

    public bool GetIsDefault06() {
        return _isDefault;
    }

    public bool GetIsDefault07() {
        return _isDefault;
    }

    public bool GetIsDefault08() {
        return _isDefault;
    }

    public bool GetIsDefault09() {
        return _isDefault;
    }

    public bool GetIsDefault10() {
        return _isDefault;
    }

    public bool GetIsEnabled01() {
        return _isEnabled;
    }

    public bool GetIsEnabled02() {
        return _isEnabled;
    }

    public bool GetIsEnabled03() {
        return _isEnabled;
    }

    public bool GetIsEnabled04() {
        return _isEnabled;
    }

    public bool GetIsEnabled05() {
        return _isEnabled;
    }

    public bool GetIsEnabled06() {
        return _isEnabled;
    }

    /// <summary>
    /// GetId01 to GetId06 each return _id, the same value as the ID getter.
    /// </summary>
    public int GetId01() {
        return _id;
    }

    public int GetId02() {
        return _id;
    }

    public int GetId03() {
        return _id;
    }

    public int GetId04() {
        return _id;
    }

    public int GetId05() {
        return _id;
    }

    public int GetId06() {
        return _id;
    }

    /// <summary>
    /// SetId01 to SetId06 each overwrite _id exactly as the ID setter does.
    /// </summary>
    public void SetId01(int id) {
        _id = id;
    }

    public void SetId02(int id) {
        _id = id;
    }

    public void SetId03(int id) {
        _id = id;
    }

    public void SetId04(int id) {
        _id = id;
    }

    public void SetId05(int id) {
        _id = id;
    }

    public void SetId06(int id) {
        _id = id;
    }

    /// <summary>
    /// Any CameraView other than FirstPerson takes the second branch, and GetThirdPersonMaterial04
    /// returns _thirdPersonMaterial.
    /// </summary>
    public void ApplyFirstPersonMaterialToSlot0(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.FirstPersonMaterial
                                : this.GetThirdPersonMaterial04();

        // Unity's object truth test skips both a null renderer and a destroyed one, leaving
        // nothing changed.
        if( renderer ) {
            // Changes to this array reach the renderer only when it is assigned back below.
            Material[] materials = renderer.sharedMaterials;

            // An empty array is left as it is, so a renderer with no materials gains none.
            if( materials != null && materials.Length > 0 ) {
                materials[0] = material;
            }

            // Assigned back even when nothing was replaced, which rewrites the renderer's shared
            // materials unchanged.
            renderer.sharedMaterials = materials;
        }
    }

    /// <summary>
    /// Reads the two materials through the properties, so the result matches
    /// ApplyFirstPersonMaterialToSlot0 for every view.
    /// </summary>
    public void ApplyPropertyMaterialToSlot0(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.FirstPersonMaterial
                                : this.ThirdPersonMaterial;

        if( renderer ) {
            Material[] materials = renderer.sharedMaterials;

            if( materials != null && materials.Length > 0 ) {
                materials[0] = material;
            }

            renderer.sharedMaterials = materials;
        }
    }

    /// <summary>
    /// GetFirstPersonMaterial07 and GetThirdPersonMaterial05 return the same two fields as the
    /// properties.
    /// </summary>
    public void ApplyPerspectiveMaterialToSlot0OfPair(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.GetFirstPersonMaterial07()
                                : this.GetThirdPersonMaterial05();

        if( renderer ) {
            Material[] materials = renderer.sharedMaterials;

            // Needs at least two slots even though only slot 0 is written; a renderer with one
            // material is left unchanged, while one with two has material 0 replaced and material
            // 1 kept.
            if( materials != null && materials.Length > 1 ) {
                materials[0] = material;
            }

            renderer.sharedMaterials = materials;
        }
    }

    /// <summary>
    /// Picks the same pair of fields as the other Apply methods, through GetFirstPersonMaterial03
    /// and GetThirdPersonMaterial02.
    /// </summary>
    public void ApplyPerspectiveMaterialToSlot1OfPair(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.GetFirstPersonMaterial03()
                                : this.GetThirdPersonMaterial02();

        if( renderer ) {
            Material[] materials = renderer.sharedMaterials;

            // Slot 1 exists only when the length is above 1; with three materials only index 1 is
            // replaced, and indices 0 and 2 stay.
            if( materials != null && materials.Length > 1 ) {
                materials[1] = material;
            }

            renderer.sharedMaterials = materials;
        }
    }

    /// <summary>
    /// Same check and slot as ApplyPerspectiveMaterialToSlot0OfPair, reaching the two fields
    /// through GetFirstPersonMaterial06 and GetThirdPersonMaterial06.
    /// </summary>
    public void ApplyPerspectiveMaterialToSlot0OfPairAlt(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.GetFirstPersonMaterial06()
                                : this.GetThirdPersonMaterial06();

        if( renderer ) {
            Material[] materials = renderer.sharedMaterials;

            // As in the pair variant, a single-material renderer is skipped rather than having
            // slot 0 replaced.
            if( materials != null && materials.Length > 1 ) {
                materials[0] = material;
            }

            renderer.sharedMaterials = materials;
        }
    }

    /// <summary>
    /// Unlike the pair variants, this only needs one slot, so a single-material renderer does get
    /// slot 0 replaced.
    /// </summary>
    public void ApplyPerspectiveMaterialToSlot0(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.GetFirstPersonMaterial03()
                                : this.GetThirdPersonMaterial02();

        if( renderer ) {
            Material[] materials = renderer.sharedMaterials;

            if( materials != null && materials.Length > 0 ) {
                materials[0] = material;
            }

            renderer.sharedMaterials = materials;
        }
    }

    /// <summary>
    /// Reaches _firstPersonMaterial through GetFirstPersonMaterial01 and _thirdPersonMaterial
    /// through GetThirdPersonMaterial06.
    /// </summary>
    public void ApplyPerspectiveMaterialToSlot1(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.GetFirstPersonMaterial01()
                                : this.GetThirdPersonMaterial06();

        if( renderer ) {
            Material[] materials = renderer.sharedMaterials;

            // With fewer than two materials the array is written back untouched.
            if( materials != null && materials.Length > 1 ) {
                materials[1] = material;
            }

            renderer.sharedMaterials = materials;
        }
    }

    /// <summary>
    /// Same one-slot check as ApplyPerspectiveMaterialToSlot0, with GetFirstPersonMaterial05
    /// supplying the first-person material.
    /// </summary>
    public void ApplyPerspectiveMaterialToSlot0Single(Renderer renderer, CameraView viewMode) {
        Material material = ( viewMode == CameraView.FirstPerson )
                                ? this.GetFirstPersonMaterial05()
                                : this.GetThirdPersonMaterial02();

        if( renderer ) {
            Material[] materials = renderer.sharedMaterials;

            if( materials != null && materials.Length > 0 ) {
                materials[0] = material;
            }

            renderer.sharedMaterials = materials;
        }
    }
    #endregion

}
