/*
 * Drives the first-person weapon models held under this transform. Start indexes each child
 * WeaponView by its WeaponData, gives it the shared AudioSource and applies any saved skin. Bus
 * messages select the active weapon (WeaponCarrier) and play its fire effects (Envelope); public
 * methods forward reload and bomb-plant animations to that same view. Each frame, Update bobs the
 * holder transform and eases both cameras toward the weapon's AimFOV while Inventory.IsHolstered
 * is true, or back to the default otherwise. Instance is assigned in Start, and every
 * weaponViews[activeWeaponView] lookup needs a WeaponCarrier message first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CustomAnimationEvent
{
    public string AnimClipName;
    public int Frame;
    public AudioClip AudioClip;
}

public class WeaponViewManager : MonoBehaviour
{
    [SerializeField] Camera _mainCamera;
    [SerializeField] Camera _weaponCamera;
    private IEnumerator _weaponChangeRoutine = null;

    /// <summary>
    /// Filled once in Start from the child views. Add throws if two children share the same
    /// WeaponInfo.
    /// </summary>
    private Dictionary<WeaponData, WeaponView> weaponViews = new Dictionary<WeaponData, WeaponView>();
    /// <summary>
    /// Holds entries only for weapons that had a saved skin key and a MainRenderer. Every other
    /// weapon reports SkinIndex -1.
    /// </summary>
    private Dictionary<WeaponData, int> weaponViewSkins = new Dictionary<WeaponData, int>();

    public static WeaponViewManager Instance;

    /// <summary>
    /// Static, so it outlives this instance, and only the first manager's Start calls
    /// CreateAnimationEvents.
    /// </summary>
    public static bool IsAnimationEventsCreated = false;

    public int SkinIndex { get; private set; }

    private Vector3 scopePosition = new Vector3(0, 0, -5f);

    /// <summary>
    /// The active view's local position, captured on a switch and restored when IsHolstered is
    /// false or when the weapon is switched away.
    /// </summary>
    private Vector3 weaponOriginalPosition;
    private Transform cachedTransform;
    private float bobTimer;
    private float bobSpeed;
    private float bobAmount = 0.0175f;
    /// <summary>
    /// The holder's position at Start; bobbing offsets from it and settles back to it.
    /// </summary>
    private Vector3 weaponBasePosition;
    private float bobSpeedScale = 0.0135f;
    private WeaponData activeWeaponView;
    private WeaponSkinData useSkin;
    private AudioSource soundComp;
    private FPSController fpsController;

    private void OnWeaponHolster(WeaponCarrier weaponCarrier)
    {
        Inventory.Instance.IsHolstered = false;

        // The incoming weapon must be a key of weaponViews, or indexing throws
        // KeyNotFoundException.
        weaponViews[weaponCarrier.Weapon].HideMuzzleFlashes();

        if (this.activeWeaponView != null)
        {
            this.weaponViews[this.activeWeaponView].gameObject.SetActive(false);
            // The position is reset before switching, so a scope offset applied in Update does not
            // stay on the hidden model.
            this.weaponViews[this.activeWeaponView].transform.localPosition = this.weaponOriginalPosition;
        }
        this.weaponViews[weaponCarrier.Weapon].gameObject.SetActive(true);
        this.weaponViews[weaponCarrier.Weapon].PlayDeploy();
        this.activeWeaponView = weaponCarrier.Weapon;
        this.weaponOriginalPosition = weaponViews[weaponCarrier.Weapon].transform.localPosition;

        if (weaponViewSkins.ContainsKey(activeWeaponView))
        {
            this.SkinIndex = weaponViewSkins[activeWeaponView];
        }
        else
        {
            this.SkinIndex = -1;
        }
    }

    public void StartReload()
    {
        if (Inventory.Instance.CanReload())
        {
            Inventory.Instance.IsHolstered = false;
            // Broadcasts the cleared flag so listeners drop out of the IsHolstered state too.
            MessageBus.Publish<BoolFlag>(BoolFlag.FromValue(Inventory.Instance.IsHolstered));

            if (this.weaponViews[activeWeaponView].gameObject.activeInHierarchy)
            {
                this.weaponViews[activeWeaponView].StartReload();
                GameNetworkManager.Instance.LocalPlayer.PlayerReload();
            }
        }
    }

    public void PlayBombPlant(float randomRot)
    {
        // Reuses the fire animation for planting, passing randomRot straight through.
        this.weaponViews[this.activeWeaponView].PlayFire(randomRot);
    }

    public void StopBombPlant()
    {
        this.weaponViews[this.activeWeaponView].PlayIdle();
    }

    private void OnWeaponFire(Envelope envelope)
    {
        if (envelope.Body.IsActive)
        {
            weaponViews[activeWeaponView].PlayFire(1);
            this.weaponViews[this.activeWeaponView].ShowMuzzleFlash();
            weaponViews[activeWeaponView].CheckReload();
        }
    }

    public Vector3 GetMuzzleFlashPosition()
    {
        return this.weaponViews[this.activeWeaponView].GetCurrentMuzzleFlashPosition();
    }

    private void OnEnable()
    {
        MessageBus.Subscribe<WeaponCarrier>(OnWeaponHolster);
        MessageBus.Subscribe<Envelope>(OnWeaponFire);
    }

    private void OnDisable()
    {
        MessageBus.Unsubscribe<WeaponCarrier>(OnWeaponHolster);
        MessageBus.Unsubscribe<Envelope>(OnWeaponFire);
    }

    private void Start()
    {
        cachedTransform = transform;
        weaponBasePosition = cachedTransform.localPosition;
        Instance = this;

        soundComp = cachedTransform.GetComponent<AudioSource>();
        // The normal field of view that Update eases back to when not aiming.
        PlayerPrefsStore.DefaultFieldOfView = _mainCamera.fieldOfView;

        // ShakeWeapon reads this every frame, so LocalPlayer must already exist when Start runs.
        fpsController = GameNetworkManager.Instance.LocalPlayer.fpsController;

        // Only direct children are visited; deeper descendants are not indexed.
        foreach (Transform weaponView in cachedTransform)
        {
            WeaponView weaponComponent = weaponView.GetComponent<WeaponView>();

            if ((weaponComponent != null) && (weaponComponent.WeaponInfo != null))
            {
                weaponViews.Add(weaponComponent.WeaponInfo, weaponComponent);

                weaponComponent.Init(soundComp);
                if (!IsAnimationEventsCreated)
                {
                    weaponComponent.CreateAnimationEvents();
                }

                if (PlayerPrefs.HasKey("Skin_" + weaponComponent.WeaponInfo.name) && weaponComponent.MainRenderer)
                {
                    int curWeaponSkin = PlayerPrefs.GetInt("Skin_" + weaponComponent.WeaponInfo.name);
                    if (PlayerPrefsStore.IsTutorialActive && weaponComponent.WeaponInfo.SlotType == WeaponSlot.Primary)
                    {
                        // During the tutorial a primary weapon uses skin index 30 instead of its
                        // saved one, both for the material and for the recorded SkinIndex.
                        curWeaponSkin = 30;
                    }
                    // If GetSkin returns null the material step is skipped, but the index is still
                    // recorded on the next line.
                    WeaponSkinManager.Instance.GetSkin(curWeaponSkin)?.ApplyPropertyMaterialToSlot0(weaponComponent.MainRenderer, CameraView.FirstPerson);
                    weaponViewSkins.Add(weaponComponent.WeaponInfo, curWeaponSkin);
                }
            }
        }

        IsAnimationEventsCreated = true;
    }

    void Update()
    {
        ShakeWeapon();

        if (activeWeaponView != null)
        {
            if (Inventory.Instance.IsHolstered)
            {
                // With t = deltaTime * 19 at 60 fps, t is about 0.32, so each frame closes about a
                // third of the gap. Above roughly 0.053 s per frame t exceeds 1, and Lerp snaps to
                // the target.
                _mainCamera.fieldOfView = Mathf.Lerp(_mainCamera.fieldOfView, this.activeWeaponView.AimFOV, Time.deltaTime * 19);
                _weaponCamera.fieldOfView = _mainCamera.fieldOfView;
                if (activeWeaponView.AimType == ScopeMode.Scope)
                {
                    weaponViews[activeWeaponView].transform.localPosition = scopePosition;
                }
            }
            else
            {
                _mainCamera.fieldOfView = Mathf.Lerp(_mainCamera.fieldOfView, PlayerPrefsStore.DefaultFieldOfView, Time.deltaTime * 19);
                _weaponCamera.fieldOfView = _mainCamera.fieldOfView;
                // Written every frame, which undoes the scope position as soon as IsHolstered
                // clears.
                weaponViews[activeWeaponView].transform.localPosition = this.weaponOriginalPosition;
            }
        }
    }

    private void ShakeWeapon()
    {
        if (fpsController.isMoving && fpsController.isGrounded)
        {
            bobSpeed = bobSpeedScale;
            // Advances per frame, not per second. For example, speed 5 gives 0.0675 radians per
            // frame, which is about 93 frames per bob cycle.
            bobSpeed *= fpsController.speed;
            // The sine is sampled before the timer advances. The first frame after a reset
            // therefore gives sin 0, and the position is left unchanged.
            float sin = Mathf.Sin(bobTimer);
            bobTimer = bobTimer + bobSpeed;
            // Wrapping keeps bobTimer within one period, so it does not grow without bound.
            if (bobTimer > (2.0f * Mathf.PI))
            {
                bobTimer = bobTimer - (2.0f * Mathf.PI);
            }
            if (sin != 0)
            {
                float num = sin * bobAmount;
                float totalAxes = Mathf.Abs(1.0f) + Mathf.Abs(1.0f);
                // 2 is clamped to 1, so num stays sin * 0.0175, which moves the holder at most
                // 0.0175 along z.
                totalAxes = Mathf.Clamp(totalAxes, 0.0f, 1.0f);
                num = totalAxes * num;
                cachedTransform.localPosition = new Vector3(weaponBasePosition.x, weaponBasePosition.y, weaponBasePosition.z - num);
            }
        }
        else
        {
            bobTimer = 0.0f;
            // When stopped or airborne, the holder eases back at t = deltaTime * 5 instead of
            // snapping.
            cachedTransform.localPosition = Vector3.Lerp(cachedTransform.localPosition, weaponBasePosition, Time.deltaTime * 5);
        }
    }
}
