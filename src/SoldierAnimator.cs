/*
 * Drives a soldier's Animator from gameplay calls and from the soldier's own movement each frame.
 * Update is skipped for AI soldiers. It turns the position change since the previous frame into
 * smoothed local Horizontal and Vertical floats, and writes an aim value read from the look
 * transform passed to Setup. Shooting and reload states play on the "Actions" layer, whose index
 * Awake looks up. ChangeWeapon swaps the IK holder that OnAnimatorIK uses to pin the hands, and
 * the dead flag turns that hand IK off.
 */
using System;
using System.Collections;
using UnityEngine;

public class SoldierAnimator : MonoBehaviour
{
  [SerializeField]
  [Tooltip("If you want to do animation while changing weapons tick this.")]
  private bool _doChangeAnimation = false;

  [SerializeField]
  private bool _isAI;

  [SerializeField]
  private ThirdPersonIKHolder _currentIKHolder;

  [SerializeField]
  private Animator _animator;
  [SerializeField]
  private Transform _transform;
  [SerializeField]
  private Transform _lowestSpineBone;

  [SerializeField]
  private SkinnedMeshRenderer[] _skinnedMeshRenderers;

  /// <summary>
  /// Hashed once so later calls skip string lookups. Some of these are used as parameter IDs with
  /// SetFloat/SetBool, others as state hashes with Animator.Play.
  /// </summary>
  private readonly int _horizontalParam = Animator.StringToHash("Horizontal");
  private readonly int _verticalParam = Animator.StringToHash("Vertical");
  private readonly int _verticalAimAngleParam = Animator.StringToHash("VerAimAngle");
  private readonly int _isDead = Animator.StringToHash("IsDead");
  private readonly int _deadTypeParam = Animator.StringToHash("DeadType");
  private readonly int _shootingTrigger = Animator.StringToHash("Shooting");
  private readonly int _pistolIndex = Animator.StringToHash("Pistol");
  private readonly int _rifleIndex = Animator.StringToHash("Rifle");
  private readonly int _weaponTypeParam = Animator.StringToHash("Type");
  private readonly int _reloadTrigger = Animator.StringToHash("Reloading");
  private readonly int _shotgunReload = Animator.StringToHash("ShotgunReloading");
  private readonly int _shotgunEndTrigger = Animator.StringToHash("ShotgunEndReloading");
  private readonly int _isInAirParam = Animator.StringToHash("IsInAir");
  private readonly int _isCrouchingParam = Animator.StringToHash("Crouching");

  private int _actionsLayer;
  private int _fullBodyLayer;
  private MoveState _movementState;
  private WeaponSlot _currentWeaponState;
  private Transform _lookTransform;
  /// <summary>
  /// Position at the end of the previous Update. LocalVelocity measures against it, so Update must
  /// write it last.
  /// </summary>
  private Vector3 _lastPosition;

  private float _vector3ZSmooth;
  private float _vector3XSmooth;
  private float _verticalAngleSmooth;
  private float _verticalAngle;
  private bool _isDeadState = false;

  public bool IsMoving;

  private bool _isReloading = false;

  /// <summary>
  /// Root x and z combined with the height of the lowest spine bone.
  /// </summary>
  public Vector3 SpineAlignedPosition
  {
    get
    {
      return new Vector3(_transform.position.x, _lowestSpineBone.transform.position.y, _transform.position.z);
    }
  }

  public float SpineHeight
  {
    get
    {
      return _lowestSpineBone.position.y;
    }
  }

  /// <summary>
  /// Searches the children for renderers when the serialized array is null or empty, then keeps the
  /// result.
  /// </summary>
  public SkinnedMeshRenderer[] SoldierSkinnedMeshRenderers
  {
    get
    {
      if (_skinnedMeshRenderers == null)
      {
        _skinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
      }
      else if (_skinnedMeshRenderers.Length == 0)
      {
        _skinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
      }
      return _skinnedMeshRenderers;
    }
  }

  /// <summary>
  /// Frame displacement in the soldier's local axes, times 5, without dividing by deltaTime. For
  /// example, moving 0.02 units forward in one frame gives z = 0.1.
  /// </summary>
  private Vector3 LocalVelocity
  {
    get
    {
      return _transform.InverseTransformDirection(_transform.position - _lastPosition) * 5f;
    }
  }

  /// <summary>
  /// Every branch plays the same shooting state, so the weapon slot does not change what plays.
  /// </summary>
  public void StartAttackTrigger()
  {
    if (!gameObject.activeInHierarchy) return;

    switch (_currentWeaponState)
    {
      case WeaponSlot.Primary:
        _animator.Play(_shootingTrigger, _actionsLayer);
        break;
      case WeaponSlot.Secondary:
        _animator.Play(_shootingTrigger, _actionsLayer);
        break;
      case WeaponSlot.Melee:
        _animator.Play(_shootingTrigger, _actionsLayer);
        break;
      default:
        _animator.Play(_shootingTrigger, _actionsLayer);
        break;
    }
  }

  public void StopAttackTrigger()
  {
    if (!gameObject.activeInHierarchy) return;
  }

  /// <summary>
  /// isShotgunEnd is only read when isShotgun is true. Setting _isReloading releases left-hand IK
  /// in OnAnimatorIK so the reload clip can move that hand.
  /// </summary>
  public void ReloadTrigger(bool isShotgun = false, bool isShotgunEnd = false)
  {
    if (!gameObject.activeInHierarchy) return;

    _isReloading = true;
    if (isShotgun)
    {
      _animator.Play(isShotgunEnd ? _shotgunEndTrigger : _shotgunReload, _actionsLayer);
    }
    else
    {
      _animator.Play(_reloadTrigger, _actionsLayer);
    }
    // Invoke finds StopReload by its name string, so renaming that method breaks this call. Each
    // call schedules its own clear. Reloads at t=0 and t=1.5 clear the flag at t=2, not t=3.5.
    Invoke("StopReload", 2f);
  }

  public void StopReload()
  {
    _isReloading = false;
  }

  /// <summary>
  /// Each hand gets full weight toward its target when the holder has one; otherwise its weight is
  /// zero and the animation moves it. The left hand is also released while reloading.
  /// </summary>
  private void OnAnimatorIK()
  {
    if (_currentIKHolder == null || _isDeadState || !gameObject.activeInHierarchy) return;

    if (_currentIKHolder.RightHandTarget != null)
    {
      _animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1f);
      _animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1f);
      _animator.SetIKPosition(AvatarIKGoal.RightHand, _currentIKHolder.RightHandTarget.position);
      _animator.SetIKRotation(AvatarIKGoal.RightHand, _currentIKHolder.RightHandTarget.rotation);
    }
    else
    {
      _animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
      _animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0);
    }

    if (_currentIKHolder.LeftHandTarget != null && !_isReloading)
    {
      _animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1f);
      _animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1f);
      _animator.SetIKPosition(AvatarIKGoal.LeftHand, _currentIKHolder.LeftHandTarget.position);
      _animator.SetIKRotation(AvatarIKGoal.LeftHand, _currentIKHolder.LeftHandTarget.rotation);
    }
    else
    {
      _animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 0);
      _animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 0);
    }
  }

  public void ChangeSkinnedMeshActivation(bool val)
  {
    for (var i = 0; i < SoldierSkinnedMeshRenderers.Length; i++)
    {
      SoldierSkinnedMeshRenderers[i].enabled = val;
    }
  }

  public void ChangeActivityOfCurrentWeapon(bool val)
  {
    if (_currentIKHolder != null)
    {
      _currentIKHolder.gameObject.SetActive(val);
    }
  }

  /// <summary>
  /// ChangePlayerState returns early if the soldier is inactive or already Standing, so this call
  /// may not reset the crouch and in-air bools.
  /// </summary>
  public void Setup(Transform lookTransform)
  {
    _lookTransform = lookTransform;
    _isDeadState = false;
    ChangePlayerState(MoveState.Standing);
    _transform.localRotation = Quaternion.Euler(0, 0, 0);
  }

  public void PlayerKillAnimation(bool itsKnife = false)
  {
    _isDeadState = true;
    _animator.SetBool(_isDead, true);
    // Crouching takes priority over knife kills: a crouching soldier gets 2, a standing knife kill
    // gets 1, and anything else gets 0.
    _animator.SetFloat(_deadTypeParam, _movementState == MoveState.Crouch ? 2 : itsKnife ? 1 : 0);
  }

  public int GetPlayerState()
  {
    return (int)_movementState;
  }

  /// <summary>
  /// The IK holder is replaced even when the slot is unchanged. The slot is stored before the
  /// activity check, so an inactive soldier records it but skips the animator. A later call with
  /// the same slot then returns early, and Type keeps its old value.
  /// </summary>
  public void ChangeWeapon(WeaponSlot weaponState, ThirdPersonIKHolder thirdPersonIkHolder = null)
  {
    _currentIKHolder = thirdPersonIkHolder;

    if (_currentWeaponState == weaponState) return;
    _currentWeaponState = weaponState;

    if (!gameObject.activeInHierarchy) return;

    // Type is 0.25 for Primary, 0 for Secondary and 0.5 for Melee. With change animation on,
    // Primary also plays the rifle state and Secondary the pistol state; Melee plays none. Other
    // slot values leave Type unchanged.
    if (_doChangeAnimation)
    {
      switch (_currentWeaponState)
      {
        case WeaponSlot.Primary:
          _animator.SetFloat(_weaponTypeParam, 0.25f);
          _animator.Play(_rifleIndex, _actionsLayer);
          break;
        case WeaponSlot.Secondary:
          _animator.SetFloat(_weaponTypeParam, 0f);
          _animator.Play(_pistolIndex, _actionsLayer);
          break;
        case WeaponSlot.Melee:
          _animator.SetFloat(_weaponTypeParam, 0.5f);
          break;
      }
    }
    else
    {
      switch (_currentWeaponState)
      {
        case WeaponSlot.Primary:
          _animator.SetFloat(_weaponTypeParam, 0.25f);
          break;
        case WeaponSlot.Secondary:
          _animator.SetFloat(_weaponTypeParam, 0f);
          break;
        case WeaponSlot.Melee:
          _animator.SetFloat(_weaponTypeParam, 0.5f);
          break;
      }
    }
  }

  /// <summary>
  /// A coroutine, so it only runs when started with StartCoroutine. After the delay it hides every
  /// renderer.
  /// </summary>
  public IEnumerator HideBodyAfterTime(float delay)
  {
    yield return new WaitForSeconds(delay);
    ChangeSkinnedMeshActivation(false);
  }

  public void ChangePlayerState(MoveState movementState)
  {
    // Crouch and in-air are never both true. Any other state clears both bools.
    if (!gameObject.activeInHierarchy || _movementState == movementState) return;

    _movementState = movementState;
    _animator.SetBool(_isCrouchingParam, _movementState == MoveState.Crouch);
    _animator.SetBool(_isInAirParam, _movementState == MoveState.InAir);
  }

  public void Respawn()
  {
    _isDeadState = false;
    _animator.SetBool(_isDead, false);
  }

  /// <summary>
  /// Uses the raw quaternion x component, not degrees. Flipping the sign by w makes q and -q, which
  /// are the same rotation, give the same value. With no look transform, the previous value stays.
  /// </summary>
  private void UpdateVerticalAngle()
  {
    if (_lookTransform != null)
    {
      if (_lookTransform.localRotation.w > 0)
      {
        _verticalAngle = -_lookTransform.localRotation.x;
      }
      else
      {
        _verticalAngle = _lookTransform.localRotation.x;
      }
    }
  }

  private void Update()
  {
    if (!gameObject.activeInHierarchy || _isAI) return;

    // The lerp factor is deltaTime × 5. At 60 fps that is about 0.083, so each frame closes about
    // 8% of the gap to the target.
    _vector3ZSmooth = Mathf.Lerp(_vector3ZSmooth, LocalVelocity.z * 2.2f, Time.deltaTime * 5f);
    _vector3XSmooth = Mathf.Lerp(_vector3XSmooth, LocalVelocity.x * 2.2f, Time.deltaTime * 5f);
    _animator.SetFloat(_verticalParam, _vector3ZSmooth);
    _animator.SetFloat(_horizontalParam, _vector3XSmooth);
    // IsDead is rewritten every frame from _isDeadState, so setting the bool directly elsewhere is
    // overridden on the next frame.
    _animator.SetBool(_isDead, _isDeadState);
    UpdateVerticalAngle();
    _animator.SetFloat(_verticalAimAngleParam, _verticalAngle);
    // Threshold 0.15 on the ×5 velocity means moving more than 0.03 units in one frame.
    IsMoving = LocalVelocity.magnitude > 0.15f;
    _lastPosition = _transform.position;
  }

  void Awake()
  {
    if (_animator == null)
    {
      _animator = GetComponent<Animator>();
    }
    if (_transform == null)
    {
      _transform = transform;
    }
    // Looked up by layer name, so renaming the layer in the controller changes this index.
    _actionsLayer = _animator.GetLayerIndex("Actions");
    _fullBodyLayer = _animator.GetLayerIndex("Full Body");
  }
}
