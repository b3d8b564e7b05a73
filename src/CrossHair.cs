/*
 * Drives a UI crosshair plus separate hit and kill indicator image groups. Each frame, Update
 * pushes the crosshair's child images outward by a size chosen from the current stance plus a
 * temporary extra spread. It then counts down and fades whichever indicator is showing, and eases
 * the crosshair colour toward a stored target colour. MessageBus damage and kill messages, and
 * public calls from other code, set the sizes, stance, colours and indicator timers that these
 * per-frame steps read. Image arrays are fetched lazily from their parent transforms on first use
 * and cached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CrossHair : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so with several instances the last one awakened wins; other code reaches
    /// the crosshair through it.
    /// </summary>
    public static CrossHair Instance;

    /// <summary>
    /// Live per-stance radii read by currentCrossHairSize; ChangeAiming and
    /// ChangeCrossHairActivationAndSize overwrite them, so inspector values hold only until one of
    /// those runs.
    /// </summary>
    public float CrouchSize = 10;
    public float StandSize = 30;
    public float InAirSize = 60;
    public float ClimbingSize = 45;

    /// <summary>
    /// Non-aiming radii restored by ChangeAiming(false) and recomputed from each weapon in
    /// ChangeCrossHairActivationAndSize.
    /// </summary>
    float _crouchSize = 10;
    float _standSize = 30;
    float _inAirSize = 60;
    float _climbingSize = 45;

    /// <summary>
    /// Aiming radii copied into the live sizes by ChangeAiming(true); per weapon they are either
    /// half of or equal to the non-aiming radii.
    /// </summary>
    float _StandSize = 30;
    float _CrouchSize = 10;
    float _InAirSize = 60;
    float _ClimbingSize = 45;

    public float SetCrossHairImagePositionsSpeed = 5;
    /// <summary>
    /// Decay rate for _extraSize once its lifetime has run out; ExtraSizeMax caps _extraSize only
    /// in that phase.
    /// </summary>
    public float ExtraSizeLerpSpeed = 10;
    public float ExtraSizeMax = 10;
    /// <summary>
    /// Upper bound for _extraSizeVelocity when ChangeCrossHairSize is called with isOutAttack;
    /// there is no lower bound.
    /// </summary>
    public float ExtraSizeVelocityMax = 50;

    [SerializeField]
    private Transform crossHairParent;
    protected Image[] crossHairImageCache;
	protected Transform[] crossHairTransformCache;
	
	[SerializeField]
    private Transform hitIndicatorParent;
    private Image[] hitIndicatorImages;

    [SerializeField]
    private Transform killIndicatorParent;
    private Image[] killIndicatorImages;

	[SerializeField]
	private Color BaseNormalColor;
	[SerializeField]
	private Color BaseHitEnemyColor;
	[SerializeField]
	private Color BaseHitFriendColor;
	[SerializeField]
	private Color BaseEnemySeeColor;
	[SerializeField]
	private Color BaseFriendSeeColor;
	[SerializeField]
	private Color BaseOutlineColor;
	[SerializeField]
	private Color Transparent;

	/// <summary>
	/// Colour that LerpCrossHairImagesAlt eases every crosshair image toward each frame.
	/// </summary>
	[SerializeField]
	private Color _crossHairTargetColor;
	
	[SerializeField]
    private Color HitIndicatorHitEnemyColor;
	[SerializeField]
	private Color HitIndicatorHitFriendColor;
	[SerializeField]
	private Color HitIndicatorOutlineColor;
	[SerializeField]
    private float HitIndicatorHideTime = 0.2f;
    [SerializeField]
    private float HitIndicatorFadeSpeed = 5f;
    [SerializeField]
    private bool HitIndicatorFading;
    [Tooltip("If it is true, indicator will fade in incicator hide time. If it is false, indicator will fade after indicator hide time")]
    [SerializeField]
    private bool HitIndicatorInFading;
    /// <summary>
    /// Countdown reset to HitIndicatorHideTime by ShowHitIndicator and clamped at zero; it only
    /// advances while the hit indicator's first image is enabled.
    /// </summary>
    [SerializeField]
    private float _hitIndicatorHideTimer;

    [SerializeField]
    private Color KillIndicatorHitEnemyColor;
    [SerializeField]
    private Color KillIndicatorHitFriendColor;
    [SerializeField]
    private Color KillIndicatorOutlineColor;
    [SerializeField]
    private float KillIndicatorHideTime = 0.2f;
    [SerializeField]
    private float KillIndicatorFadeSpeed = 5f;
    [SerializeField]
    private bool KillIndicatorFading;
    [Tooltip("If it is true, indicator will fade in incicator hide time. If it is false, indicator will fade after indicator hide time")]
    [SerializeField]
    private bool KillIndicatorInFading;
    [SerializeField]
    private float _killIndicatorHideTimer;
    /// <summary>
    /// When true, ShowHitIndicator does nothing unless _hided is true.
    /// </summary>
    [SerializeField]
    private bool _overrideHitIndicatorByCrosshair = true;
    [SerializeField]
    private bool _overrideKillIndicatorByCrosshair = true;
    /// <summary>
    /// When false, ApplyCrossHairColorWithBase writes the colour to the images at once instead of
    /// leaving it to the per-frame ease.
    /// </summary>
    [SerializeField]
    private bool CrosshairColorFading = true;
    /// <summary>
    /// When true, the crosshair target returns to BaseNormalColor once an indicator timer has
    /// dropped by CrossHairInFadeStartTime.
    /// </summary>
    [SerializeField]
    private bool CrosshairInColorFading = true;
    /// <summary>
    /// Multiplier on deltaTime for the colour ease; at zero, Lerp keeps the current colour, so only
    /// colours written directly ever appear.
    /// </summary>
    [SerializeField]
    private float CrossHairFadeSpeed;
    [SerializeField]
    private float CrossHairInFadeStartTime = 0.1f;
    /// <summary>
    /// Selects which base radius currentCrossHairSize uses.
    /// </summary>
    [SerializeField] protected PlayerStance CurrentState;

    /// <summary>
    /// Additive spread built up by ChangeCrossHairSize and decayed every frame by UpdateExtraSize.
    /// </summary>
    private float _extraSize;
    /// <summary>
    /// Reassigned only by ChangeCrossHairSize, so it persists until the next such call; it is added
    /// in every stance except InAir.
    /// </summary>
    private float _extraSizeVelocity;

    /// <summary>
    /// Remaining time of the slow-decay phase; ChangeCrossHairSize sets it only after it has run
    /// out, so repeated calls don't extend a running phase.
    /// </summary>
    private float _extraSizeBeginTime;

    /// <summary>
    /// Holds the last value passed to ChangeCrossHairActivation, which also becomes Image.enabled,
    /// so true means the crosshair is shown; the Show methods test it.
    /// </summary>
    private bool _hided;
    private float _weaponHitRange;

    /// <summary>
    /// Swaps the live radii between the aiming and non-aiming sets; the new size is applied on the
    /// next Update through currentCrossHairSize.
    /// </summary>
    public void ChangeAiming(bool IsAiming)
    {
        if (IsAiming)
        {
            StandSize = _StandSize;
            CrouchSize = _CrouchSize;
            InAirSize = _InAirSize;
            ClimbingSize = _ClimbingSize;
        }
        else
        {
            StandSize = _standSize;
            CrouchSize = _crouchSize;
            InAirSize = _inAirSize;
            ClimbingSize = _climbingSize;
        }
    }

    // Use this for initialization
    private void Awake()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Positions are set before UpdateExtraSize, so they use the spread left by the previous
        // frame; the indicator updates may reset the target colour before the colour ease runs in
        // the same frame.
        MoveKillCrossHairParts(1f);
        UpdateExtraSize();
        UpdateHitIndicatorTimerAlt();
        UpdateKillIndicatorPlain();
        LerpCrossHairImagesAlt();
    }

    private void OnEnable()
    {
        // Pairing subscription with OnEnable and removal with OnDisable means a disabled crosshair
        // receives no messages and leaves no handlers registered.
        MessageBus.Subscribe<Envelope2>(OnTakeDamage);
        MessageBus.Subscribe<ContentRecord>(OnKill);
    }

    private void OnDisable()
    {
        MessageBus.Unsubscribe<Envelope2>(OnTakeDamage);
        MessageBus.Unsubscribe<ContentRecord>(OnKill);
    }

    // Use this for initialization
    void Start()
    {
        // isMine true writes the base colour straight to the images; the three Set calls then pass
        // false, which disables every image in each group.
        ApplyCrossHairColorWithBase(BaseNormalColor, BaseOutlineColor, true, true);
        ApplyHitIndicatorTargetColor(HitIndicatorHitEnemyColor, HitIndicatorOutlineColor, true);
        ApplyKillIndicatorColorStep(KillIndicatorHitEnemyColor, KillIndicatorOutlineColor, true);

        SetCrossHairHided(false);
        SetHitIndicatorHided(false);
        SetKillIndicatorHided(false);
    }

    private void OnTakeDamage(Envelope2 obj)
    {
        // Every Envelope2 message shows the hit indicator with the default colour choice, whatever
        // it contains.
        ShowHitIndicator(false, false);
    }

    private void OnKill(ContentRecord obj)
    {
        // Only kills whose Payload.StartIndex equals the local actor id show the kill indicator;
        // hitCrosshair true also hides the hit indicator.
        if (obj.Payload.StartIndex == GameNetworkManager.Instance.LocalActorId)
        {
            ShowKillIndicator(false, true);
        }
    }

    /// <summary>
    /// Example: Standing with StandSize 30, _extraSize 4 and _extraSizeVelocity 2 gives 36, while
    /// InAir with InAirSize 60 and the same values gives 64. Any unlisted stance falls back to the
    /// standing sum.
    /// </summary>
    private float currentCrossHairSize
	{
		get
		{
            switch (CurrentState)
            {
                case PlayerStance.Standing:
                    return StandSize + _extraSize + _extraSizeVelocity;
                case PlayerStance.Crouch:
                    return CrouchSize + _extraSize + _extraSizeVelocity;
                case PlayerStance.InAir:
                    return InAirSize + _extraSize;
                case PlayerStance.Climbing:
                    return ClimbingSize + _extraSize + _extraSizeVelocity;
                default:
                    return StandSize + _extraSize + _extraSizeVelocity;
            }
        }
	}

	/// <summary>
	/// Fetched once and cached, so images added under crossHairParent later are never picked up;
	/// crossHairParent must be assigned before first use.
	/// </summary>
	protected Image[] CrossHairImages
    {
        get
        {
            if (crossHairImageCache != null)
                return crossHairImageCache;
            crossHairImageCache = crossHairParent.GetComponentsInChildren<Image>();
            return crossHairImageCache;
        }
    }

    protected Image[] HitIndicatorImages
    {
        get
        {
            if (hitIndicatorImages != null)
                return hitIndicatorImages;
            hitIndicatorImages = hitIndicatorParent.GetComponentsInChildren<Image>();
            return hitIndicatorImages;
        }
    }

    protected Image[] KillIndicatorImages
    {
        get
        {
            if (killIndicatorImages != null)
                return killIndicatorImages;
            killIndicatorImages = killIndicatorParent.GetComponentsInChildren<Image>();
            return killIndicatorImages;
        }
    }

    /// <summary>
    /// Built once in the same index order as CrossHairImages, so index j in both arrays refers to
    /// the same child.
    /// </summary>
    protected Transform[] CrossHairTransforms
	{
		get
		{
			if(crossHairTransformCache != null)
				return crossHairTransformCache;
			crossHairTransformCache = new Transform[CrossHairImages.Length];
			for(int j=0;j<crossHairTransformCache.Length;j++)
            {
                crossHairTransformCache[j] = CrossHairImages[j].transform;
            }
			return crossHairTransformCache;
		}
	}

    /// <summary>
    /// state goes straight into Image.enabled, so passing true shows the images and false hides
    /// them.
    /// </summary>
    private void SetCrossHairHided(bool state)
    {
        for(int i = 0; i < CrossHairImages.Length; i++)
        {
            CrossHairImages[i].enabled = state;
        }
    }

    private void SetHitIndicatorHided(bool state)
    {
        for(int i = 0; i < HitIndicatorImages.Length; i++)
        {
            HitIndicatorImages[i].enabled = state;
        }
    }

    private void SetKillIndicatorHided(bool state)
    {
        for(int i = 0; i < KillIndicatorImages.Length; i++)
        {
            KillIndicatorImages[i].enabled = state;
        }
    }

    /// <summary>
    /// Always records the target colour, but writes it to the images only when fading is off or
    /// isMine is true; otherwise LerpCrossHairImagesAlt eases toward it.
    /// </summary>
    protected void ApplyCrossHairColorWithBase(Color normal, Color outline, bool immediate = false, bool isMine = false)
	{
		_crossHairTargetColor = normal;
        if (!CrosshairColorFading || isMine)
		{
			for(int j=0;j<CrossHairImages.Length;j++)
			{
				CrossHairImages[j].color = normal;
			}
		}
	}

    /// <summary>
    /// Writes the colour directly with no easing; indicator colours change afterwards only through
    /// the fade methods.
    /// </summary>
    protected void ApplyHitIndicatorTargetColor(Color normal, Color outline, bool immediate = false)
    {
        for (int j = 0; j < HitIndicatorImages.Length; j++)
        {
            HitIndicatorImages[j].color = normal;
        }
    }

    protected void ApplyKillIndicatorColorStep(Color normal, Color outline, bool immediate = false)
    {
        for (int j = 0; j < KillIndicatorImages.Length; j++)
        {
            KillIndicatorImages[j].color = normal;
        }
    }

    /// <summary>
    /// Sets the target back to BaseNormalColor without a direct write, so the crosshair eases back
    /// over the following frames.
    /// </summary>
    protected void ResetKillImageColors()
    {
        ApplyCrossHairColorWithBase(BaseNormalColor, BaseOutlineColor, false, false);
    }

    /// <summary>
    /// Each image is placed currentCrossHairSize units from the parent along its own up direction;
    /// with a size of 36 and up (0,1,0), localPosition becomes (0,36,0).
    /// </summary>
    protected void MoveKillCrossHairParts(float defaultValue = 1f)
	{
		for(int j=0;j<CrossHairTransforms.Length; j++)
		{
			CrossHairTransforms[j].localPosition = CrossHairTransforms[j].up * currentCrossHairSize;
		}
	}

    /// <summary>
    /// Element zero stands for the whole group, so the group needs at least one image. With
    /// HideTime 0.2 and InFadeStart 0.1, the timer starts at 0.2 and the colour reset begins once
    /// it reaches 0.1, checked before this frame's decrement.
    /// </summary>
    protected void UpdateHitIndicatorTimerAlt()
    {
        if (!HitIndicatorImages[0].enabled)
            return;
        if (CrosshairInColorFading)
        {
            if (_hitIndicatorHideTimer <= HitIndicatorHideTime - CrossHairInFadeStartTime)
            {
                ResetKillImageColors();
            }
        }

        _hitIndicatorHideTimer -= Time.deltaTime;
        if (_hitIndicatorHideTimer < 0)
            _hitIndicatorHideTimer = 0;

        // With both fading flags set, the fade begins on the first frame, because the timer never
        // exceeds HideTime. With only HitIndicatorFading set, it begins at zero. Without fading,
        // the group hides at zero at once.
        if (HitIndicatorFading)
        {
            if (HitIndicatorInFading)
            {
                if (_hitIndicatorHideTimer <= HitIndicatorHideTime)
                {
                    FadeHitIndicatorOut();
                }
            }
            else
            {
                if (_hitIndicatorHideTimer <= 0)
                {
                    FadeHitIndicatorOut();
                }
            }
        }
        else
        {
            if (_hitIndicatorHideTimer <= 0)
            {
                SetHitIndicatorHided(false);
                ResetKillImageColors();
            }
        }
    }

    /// <summary>
    /// Same timing and branches as the hit indicator, driven by the kill indicator's own settings
    /// and timer.
    /// </summary>
    protected void UpdateKillIndicatorPlain()
    {
        if (!KillIndicatorImages[0].enabled)
            return;

        if (CrosshairInColorFading)
        {
            if (_killIndicatorHideTimer <= KillIndicatorHideTime - CrossHairInFadeStartTime)
            {
                ResetKillImageColors();
            }
        }

        _killIndicatorHideTimer -= Time.deltaTime;
        if (_killIndicatorHideTimer < 0)
            _killIndicatorHideTimer = 0;

        if (KillIndicatorFading)
        {
            if (KillIndicatorInFading)
            {
                if (_killIndicatorHideTimer <= KillIndicatorHideTime)
                {
                    FadeKillIndicatorImagesOut();
                }
            }
            else
            {
                if (_killIndicatorHideTimer <= 0)
                {
                    FadeKillIndicatorImagesOut();
                }
            }
        }
        else
        {
            if (_killIndicatorHideTimer <= 0)
            {
                SetKillIndicatorHided(false);
                ResetKillImageColors();
            }
        }
    }

    /// <summary>
    /// Each frame moves a fraction deltaTime*HitIndicatorFadeSpeed toward Transparent; at 60 fps
    /// with speed 5 that is about 8% of the remaining gap. The group is disabled only once element
    /// zero's alpha reaches 0.05 or less, which depends on Transparent having such an alpha.
    /// </summary>
    protected void FadeHitIndicatorOut()
    {
        for (int i = 0; i < HitIndicatorImages.Length; i++)
        {
            HitIndicatorImages[i].color = Color.Lerp(HitIndicatorImages[i].color, Transparent, Time.deltaTime * HitIndicatorFadeSpeed);
        }
        if (HitIndicatorImages[0].color.a <= 0.05)
        {
            ResetKillImageColors();
            SetHitIndicatorHided(false);
        }
    }

    /// <summary>
    /// Same fade as the hit indicator; the next ShowKillIndicator rewrites the faded colours before
    /// the group is enabled again.
    /// </summary>
    protected void FadeKillIndicatorImagesOut()
    {
        for (int i = 0; i < KillIndicatorImages.Length; i++)
        {
            KillIndicatorImages[i].color = Color.Lerp(KillIndicatorImages[i].color, Transparent, Time.deltaTime * KillIndicatorFadeSpeed);
        }
        if (KillIndicatorImages[0].color.a <= 0.05)
        {
            ResetKillImageColors();
            SetKillIndicatorHided(false);
        }
    }

    /// <summary>
    /// Runs every frame whether or not the images are enabled, closing a fraction
    /// deltaTime*CrossHairFadeSpeed of the gap to the target colour.
    /// </summary>
    protected void LerpCrossHairImagesAlt()
    {
        for (int i = 0; i < CrossHairImages.Length; i++)
        {
            CrossHairImages[i].color = Color.Lerp(CrossHairImages[i].color, _crossHairTargetColor, Time.deltaTime * CrossHairFadeSpeed);
        }
    }

    /// <summary>
    /// Example: _extraSize 3 and val 2 gives 5, or 2 when resetOtherEffects is true; with
    /// isOutAttack, val 80 against a max of 50 sets _extraSizeVelocity to 50. lifeTime is taken
    /// only if the previous lifetime has expired.
    /// </summary>
    public void ChangeCrossHairSize(float val, bool resetOtherEffects = false, float lifeTime = 0, bool isOutAttack = false)
    {
        if (isOutAttack)
        {
            if (val > ExtraSizeVelocityMax)
                _extraSizeVelocity = ExtraSizeVelocityMax;
            else
                _extraSizeVelocity = val;
        }
        else
        {
            _extraSize += val;
            if (resetOtherEffects)
                _extraSize = val;
        }

        if (_extraSizeBeginTime <= 0)
        {
            _extraSizeBeginTime = lifeTime;
        }
    }

    /// <summary>
    /// The same value becomes _hided and each image's enabled flag, so true means visible.
    /// </summary>
    public void ChangeCrossHairActivation(bool activation)
    {
        _hided = activation;
        SetCrossHairHided(activation);
    }

    /// <summary>
    /// A CrosshairNormalSize of 2 gives stand 36, crouch 28, in air 40 and climbing 45. The live
    /// radii are set to the non-aiming values whatever the current aiming state. The aiming radii
    /// are halved only for CameraOnly with an AimFOV of exactly 35.
    /// </summary>
    public void ChangeCrossHairActivationAndSize(WeaponData weaponData, bool builtInWeaponAttack)
    {
        _weaponHitRange = weaponData.Range;
        StandSize = _standSize = (weaponData.CrosshairNormalSize * 18);
        CrouchSize = _crouchSize = (weaponData.CrosshairNormalSize * 14);
        InAirSize = _inAirSize = (weaponData.CrosshairNormalSize * 20);
        ClimbingSize = _climbingSize = (weaponData.CrosshairNormalSize * 22.5f);

        if (weaponData.AimType == ScopeMode.CameraOnly && weaponData.AimFOV == 35)
        {
            _StandSize = StandSize / 2;
            _CrouchSize = CrouchSize / 2;
            _InAirSize = InAirSize / 2;
            _ClimbingSize = ClimbingSize / 2;
        }
        else
        {
            _StandSize = StandSize;
            _CrouchSize = CrouchSize;
            _InAirSize = InAirSize;
            _ClimbingSize = ClimbingSize;
        }

        if (!builtInWeaponAttack)
            ChangeCrossHairActivation(Inventory.Instance.CurrentWeapon.HasCrosshair);
    }

    /// <summary>
    /// Normal eases back. Friend and Enemy pass isMine false, so they also ease unless
    /// CrosshairColorFading is off. Values not listed leave the colour unchanged.
    /// </summary>
    public void ChangeCrossHairImageState(Relationship state)
    {
        switch (state)
        {
            case Relationship.Normal:
                ApplyCrossHairColorWithBase(BaseNormalColor, BaseOutlineColor, false, false);
                break;
            case Relationship.Friend:
                ApplyCrossHairColorWithBase(BaseFriendSeeColor, BaseOutlineColor, true, false);
                break;
            case Relationship.Enemy:
                ApplyCrossHairColorWithBase(BaseEnemySeeColor, BaseOutlineColor, true, false);
                break;
        }
    }

    /// <summary>
    /// Returns early while the crosshair is hidden and the override is on. enemy false selects the
    /// HitEnemy colours and true the HitFriend colours; isMine true makes the crosshair flash
    /// instantly, and hitCrosshair true hides the kill indicator.
    /// </summary>
    public void ShowHitIndicator(bool enemy = false, bool hitCrosshair = false)
    {
        if (!_hided && _overrideHitIndicatorByCrosshair)
            return;

        ApplyCrossHairColorWithBase(!enemy ? BaseHitEnemyColor : BaseHitFriendColor, BaseOutlineColor, false, true);
        ApplyHitIndicatorTargetColor(!enemy ? HitIndicatorHitEnemyColor : HitIndicatorHitFriendColor, HitIndicatorOutlineColor);

        SetHitIndicatorHided(true);

        _hitIndicatorHideTimer = HitIndicatorHideTime;
        if (hitCrosshair)
            SetKillIndicatorHided(false);
    }

    /// <summary>
    /// Mirrors ShowHitIndicator, but with enemy false the crosshair gets BaseNormalColor;
    /// hitCrosshair defaults to true, so the hit indicator is hidden unless the caller opts out.
    /// </summary>
    public void ShowKillIndicator(bool enemy = false, bool hitCrosshair = true)
    {
        if (!_hided && _overrideKillIndicatorByCrosshair)
            return;

        ApplyCrossHairColorWithBase(!enemy ? BaseNormalColor : BaseHitFriendColor, BaseOutlineColor, false, true);
        ApplyKillIndicatorColorStep(!enemy ? KillIndicatorHitEnemyColor : KillIndicatorHitFriendColor, KillIndicatorOutlineColor);
        SetKillIndicatorHided(true);

        _killIndicatorHideTimer = KillIndicatorHideTime;
        if (hitCrosshair)
            SetHitIndicatorHided(false);
    }

    public void ChangeCrossHairState(PlayerStance state)
    {
        CurrentState = state;
    }

    /// <summary>
    /// Lets a caller change the stance only when the current stance is the expected one; otherwise
    /// the call does nothing.
    /// </summary>
    public void ChangeCrossHairState(PlayerStance state, PlayerStance expectedState)
    {
        if (expectedState == CurrentState)
        {
            CurrentState = state;
        }
    }

    /// <summary>
    /// Decay has two phases. While the lifetime lasts, the Lerp uses plain deltaTime, so at 60 fps
    /// a spread of 10 falls to about 9.83. After that, ExtraSizeLerpSpeed speeds the decay and
    /// ExtraSizeMax caps the spread. A negative spread is left unchanged in the second phase.
    /// </summary>
    protected void UpdateExtraSize()
    {
        if (_extraSizeBeginTime > 0)
        {
            _extraSizeBeginTime -= Time.deltaTime;
            _extraSize = Mathf.Lerp(_extraSize, 0, Time.deltaTime);
        }
        else
        {
            if (_extraSize > 0)
            {
                _extraSize = Mathf.Lerp(_extraSize, 0, Time.deltaTime * ExtraSizeLerpSpeed);
                if (_extraSize > ExtraSizeMax)
                    _extraSize = ExtraSizeMax;
            }
        }
    }
}
