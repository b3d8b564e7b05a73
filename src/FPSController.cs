/*
 * Drives a first-person character through a CharacterController: Update reads movement input,
 * picks one of ground, air or ladder movement, applies gravity and moves the controller once per
 * frame. The grounded flag that steers the next frame comes from that frame's Move collision
 * flags. Trigger callbacks switch water physics, attach or detach ladders and toggle the plant and
 * defuse buttons for the local player. The crosshair stance, spread and friend-or-enemy tint are
 * refreshed each frame from the movement state and the closest raycast hit. Crouching resizes the
 * capsule at once and eases the camera height through a coroutine.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class FPSController : MonoBehaviour
{
	public Transform firstPersonView;

	public Transform playerCamera;

	private bool airControl;

	[HideInInspector]
	public int movementState;

	[HideInInspector]
	public bool isMoving;

	[HideInInspector]
	public bool isGrounded;

	[HideInInspector]
	public bool isCrouching;

	[HideInInspector]
	public bool isSprintingSlowly;

	[HideInInspector]
	public float speed;

	public float walkSpeed = 9f;

	public float runSpeed = 11f;

	public float crouchSpeed = 4f;

	public float jumpSpeed = 8f;

	public float ladderSpeed = 6.5f;

	public float gravity = 20f;

	public float fallingDamageThreshold = 10f;

	public bool slideWhenOverSlopeLimit = true;

	public float slideSpeed = 12f;

	[HideInInspector]
	public float fallSlowDown = 1f;

	/// <summary>
	/// Grounded moves carry a downward y of -0.75 that is scaled by speed, so the Move call keeps
	/// pushing into the floor.
	/// </summary>
	private float antiBumpFactor = 0.75f;

	private Vector3 moveDirection = Vector3.zero;

	[HideInInspector]
	public PlayerNetwork playerNetwork;

	[HideInInspector]
	public Vector3 firstPersonViewRotation;

	public LayerMask layerMask = -5;

	private CharacterController characterController;

	private Transform cachedTransform;

	private RaycastHit slopeHit;

	private float fallStartHeight;

	private bool isFalling;

	private float slopeLimit;

	private float rayDistance;

	private bool isSliding;

	private float smoothInputX;

	private float smoothInputY;

	private float inputX;

	private float inputY;

	private float inputModifyFactor;

	private Vector3 defaultViewPosition;

	private float standingHeight;

	private float targetViewHeight;

	private Transform currentLadder;

	private Vector3 climbDirection;

	private float ladderAngle;

	private Vector3 slideDirection;

	private float slideVelocity;

	private float slideAcceleration;

	private float crossHairVelocity;

	private bool limitDiagonalSpeed = true;

	private float ladderLookThreshold = -0.4f;

	public float CROSSHAIR_FIRE_SIZE_MULTIPLIER;

	private bool canDefuse;

	private bool canPlant;

	private bool isTeammate;

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Ladder"))
		{
			// Entering a ladder trigger makes it the current ladder; Update then switches to
			// climbing movement.
			AssignLadder(other.GetComponent<LadderScript>().thisT);
		}
		if (other.CompareTag("Sea"))
		{
			// Water lowers gravity, jump and speeds; OnTriggerExit restores the values.
			gravity = 4.5f;
			jumpSpeed = 5f;
			if (isCrouching)
			{
				walkSpeed = 3f;
			}
			else
			{
				walkSpeed = 3f;
			}
			crouchSpeed = 2.5f;
		}
		if (playerNetwork.IsLocal)
		{
			if (other.CompareTag("A") || other.CompareTag("B"))
			{
				// Planting needs the local player on team 2, no bomb planted yet and the stored
				// bomb holder id equal to the local actor id.
				if (GameNetworkManager.Instance.LocalPlayerTeam == 2 && !PlayerPrefsStore.IsBombPlanted && PlayerPrefsStore.BombHolderId == GameNetworkManager.Instance.LocalActorId)
				{
					RoomController.Instance.RoomHud.ActivateButtons(7, true);
					canPlant = true;
				}
			}
		}
		if (playerNetwork.IsLocal && other.CompareTag("C4") && GameNetworkManager.Instance.LocalPlayerTeam == 1 && PlayerPrefsStore.IsBombPlanted)
		{
			RoomController.Instance.RoomHud.ActivateButtons(8, true);
			canDefuse = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Ladder"))
		{
			RemoveLadder(other.GetComponent<LadderScript>().thisT);
		}
		if (other.CompareTag("Sea"))
		{
			gravity = 20f;
			jumpSpeed = 8f;
			// Leaving water sets walk speed to 6.75 when standing and 3 when crouching, matching
			// the values Update and the crouch logic use.
			if (!isCrouching)
			{
				walkSpeed = 6.75f;
			}
			else
			{
				walkSpeed = 3f;
			}
			crouchSpeed = 4f;
		}
		if (playerNetwork.IsLocal && other.CompareTag("C4") && canDefuse)
		{
			RoomController.Instance.RoomHud.ActivateButtons(8, false);
			RoomController.Instance.DefuseUI.Click_DefuseButton(false);
		}
		// canPlant is cleared here so the button is only hidden for a player who had it shown.
		if (playerNetwork.IsLocal && (other.CompareTag("A") || other.CompareTag("B")) && canPlant)
		{
			RoomController.Instance.RoomHud.ActivateButtons(7, false);
			RoomController.Instance.DefuseUI.Click_PlantButton(false);
			canPlant = false;
		}
	}

	private void UpdateCrossHair()
	{
		switch (movementState)
		{
		case 2:
			CrossHair.Instance.ChangeCrossHairState(PlayerStance.Crouch);
			break;
		case 3:
			CrossHair.Instance.ChangeCrossHairState(PlayerStance.InAir);
			break;
		case 4:
			CrossHair.Instance.ChangeCrossHairState(PlayerStance.Climbing);
			break;
		default:
			CrossHair.Instance.ChangeCrossHairState(PlayerStance.Standing);
			break;
		}
		// Speeds of 0.8 or less count as zero, so small drift does not widen the crosshair; a
		// speed of 5 gives a size of 100.
		crossHairVelocity = ((characterController.velocity.magnitude > 0.8f) ? characterController.velocity.magnitude : 0f);
		if (isGrounded)
		{
			CrossHair.Instance.ChangeCrossHairSize(crossHairVelocity * 20f, false, 0f, true);
		}
		// The firing flag is cleared every frame, so it only lasts until the next crosshair
		// update.
		if (Inventory.Instance.IsFiring)
		{
			Inventory.Instance.IsFiring = false;
		}
		if (!RaycastManager.instance.ClosestHit.HasValue)
		{
			CrossHair.Instance.ChangeCrossHairImageState(Relationship.Normal);
		}
		else if (RaycastManager.instance.ClosestHit.Value.collider.CompareTag("Body"))
		{
			if (!RaycastManager.instance.ClosestHit.Value.transform.GetComponent<HitBox>().playerNetwork.playerKilled)
			{
				isTeammate = RaycastManager.instance.ClosestHit.Value.transform.GetComponent<HitBox>().playerNetwork.TeamIndex == playerNetwork.TeamIndex;
				// In free-for-all every living body is shown as an enemy, whatever its team index.
				if (RoomController.Instance.currentGameMode.gameMode == GameMode2.FreeForAll)
				{
					isTeammate = false;
					CrossHair.Instance.ChangeCrossHairImageState(Relationship.Enemy);
				}
				else
				{
					CrossHair.Instance.ChangeCrossHairImageState(isTeammate ? Relationship.Friend : Relationship.Enemy);
				}
			}
			else
			{
				CrossHair.Instance.ChangeCrossHairImageState(Relationship.Normal);
			}
		}
		else if (RaycastManager.instance.ClosestHit.Value.collider.CompareTag("HitBox"))
		{
			if (!RaycastManager.instance.ClosestHit.Value.transform.GetComponent<AimAssistRouter>().Target.IsDead)
			{
				bool flag = RaycastManager.instance.ClosestHit.Value.transform.GetComponent<AimAssistRouter>().Target.CheckTeam(GameNetworkManager.Instance.LocalPlayerTeam);
				// A hit box on the local team shows as Friend except in free-for-all, where it
				// shows as Enemy.
				CrossHair.Instance.ChangeCrossHairImageState(flag ? ((RoomController.Instance.currentGameMode.gameMode != GameMode2.FreeForAll) ? Relationship.Friend : Relationship.Enemy) : Relationship.Enemy);
			}
			else
			{
				CrossHair.Instance.ChangeCrossHairImageState(Relationship.Normal);
			}
		}
		else
		{
			CrossHair.Instance.ChangeCrossHairImageState(Relationship.Normal);
		}
	}

	private bool CanStandUp()
	{
		Ray ray = new Ray(cachedTransform.position + characterController.center, cachedTransform.up);
		// Casts a sphere slightly wider than the capsule upward from its center over the standing
		// height; only a hit closer than 2.3 to the feet that is not tagged LocalHitBox blocks
		// standing.
		if (Physics.SphereCast(ray, characterController.radius + 0.05f, out var hitInfo, rayDistance) && Vector3.Distance(cachedTransform.position, hitInfo.point) < 2.3f && hitInfo.transform.tag != "LocalHitBox")
		{
			return false;
		}
		return true;
	}

	private void Update()
	{
		Physics.IgnoreLayerCollision(2, 8);
		if (!playerNetwork.playerKilled)
		{
			// Any walk speed other than 3 is forced back to 6.75 each frame, so only the crouch
			// and water value of 3 survives.
			if (walkSpeed != 3f)
			{
				walkSpeed = 6.75f;
			}
			if (PlayerPrefsStore.IsMoveInputEnabled)
			{
				inputX = PlayerPrefsStore.MoveInput.x;
				inputY = PlayerPrefsStore.MoveInput.y;
			}
			// Both input axes must be under 0.5 and runSpeed must be below walkSpeed for state 1.
			if (Mathf.Abs(inputX) < 0.5f && Mathf.Abs(inputY) < 0.5f && runSpeed < walkSpeed)
			{
				isSprintingSlowly = true;
				movementState = 1;
			}
			else
			{
				isSprintingSlowly = false;
				movementState = 0;
			}
			speed = walkSpeed;
			// Lerp at 19 per second: at 60 fps about a third of the remaining gap to the raw input
			// is closed each frame.
			smoothInputY = Mathf.Lerp(smoothInputY, inputY, Time.deltaTime * 19f);
			smoothInputX = Mathf.Lerp(smoothInputX, inputX, Time.deltaTime * 19f);
			// Diagonal input eases toward 0.75 so combined axes do not move faster than one axis.
			inputModifyFactor = Mathf.Lerp(inputModifyFactor, (inputY != 0f && inputX != 0f && limitDiagonalSpeed) ? 0.75f : 1f, Time.deltaTime * 19f);
			fallSlowDown = Mathf.Lerp(fallSlowDown, 1f, Time.deltaTime * 5f);
			inputModifyFactor *= fallSlowDown;
			firstPersonViewRotation = Vector3.Lerp(firstPersonViewRotation, Vector3.zero, Time.deltaTime * 5f);
			firstPersonView.localEulerAngles = firstPersonViewRotation;
			if (!currentLadder)
			{
				if (isGrounded)
				{
					if (isFalling)
					{
						isFalling = false;
						// Example: a fall starting at y 20 with threshold 10 that lands at y 8
						// drops 12, exceeds the threshold and calls ApplyFallDamage(12).
						if (cachedTransform.position.y < fallStartHeight - fallingDamageThreshold)
						{
							ApplyFallDamage(fallStartHeight - cachedTransform.position.y);
						}
					}
					if (isSliding && slideWhenOverSlopeLimit)
					{
						Vector3 normal = slopeHit.normal;
						// Builds a downhill direction from the slope normal; OrthoNormalize makes
						// it unit length and perpendicular to the normal before scaling by the
						// slide velocity.
						slideDirection = new Vector3(normal.x, 0f - normal.y, normal.z);
						moveDirection = slideDirection;
						Vector3.OrthoNormalize(ref normal, ref moveDirection);
						slideVelocity = Mathf.Lerp(slideVelocity, slideSpeed, Time.deltaTime * slideAcceleration * 0.015f);
						moveDirection *= slideVelocity;
					}
					else
					{
						moveDirection = new Vector3(smoothInputX * inputModifyFactor, 0f - antiBumpFactor, smoothInputY * inputModifyFactor);
						moveDirection = cachedTransform.TransformDirection(moveDirection) * speed;
						// Leftover slide momentum is added to walking movement and both its
						// direction and velocity decay at 1.5 per second.
						moveDirection += slideDirection * slideVelocity;
						slideDirection = Vector3.Lerp(slideDirection, Vector3.zero, Time.deltaTime * 1.5f);
						slideVelocity = Mathf.Lerp(slideVelocity, 0f, Time.deltaTime * 1.5f);
					}
					// Crouch toggle always crouches; standing up only happens when CanStandUp
					// finds headroom, and the request flag is consumed either way.
					if (PlayerPrefsStore.IsCrouchToggleRequested)
					{
						if (!isCrouching)
						{
							isCrouching = true;
						}
						else if (CanStandUp())
						{
							isCrouching = false;
							walkSpeed = 6.75f;
							movementState = 0;
						}
						StopCoroutine(CrouchTransition());
						StartCoroutine(CrouchTransition());
						PlayerPrefsStore.IsCrouchToggleRequested = false;
					}
					if (isCrouching)
					{
						walkSpeed = 3f;
						movementState = 2;
					}
					if (PlayerPrefsStore.IsJumpRequested)
					{
						// Jumping while crouched only stands up, when there is room; it never
						// jumps.
						if (isCrouching)
						{
							if (CanStandUp())
							{
								isCrouching = false;
								walkSpeed = 6.75f;
								movementState = 0;
								StopCoroutine(CrouchTransition());
								StartCoroutine(CrouchTransition());
							}
						}
						else
						{
							moveDirection.y = jumpSpeed;
						}
						PlayerPrefsStore.IsJumpRequested = false;
					}
				}
				else
				{
					if (!isFalling)
					{
						isFalling = true;
						fallStartHeight = cachedTransform.position.y;
					}
					// airControl is only assigned its default false in the shown code, so airborne
					// motion keeps the direction it had on leaving the ground.
					if (airControl)
					{
						moveDirection.x = smoothInputX * speed * inputModifyFactor;
						moveDirection.z = smoothInputY * speed * inputModifyFactor;
						moveDirection = cachedTransform.TransformDirection(moveDirection);
					}
					movementState = 3;
				}
				// Gravity accumulates into the vertical speed on the ground and in the air, but
				// not on a ladder.
				moveDirection.y -= gravity * Time.deltaTime;
			}
			else
			{
				// Resetting the fall start every climbing frame means fall damage is measured from
				// where the ladder is left.
				isFalling = true;
				fallStartHeight = cachedTransform.position.y;
				// Looking down past forward.y -0.4 reverses the climb direction, so forward input
				// then descends.
				moveDirection = climbDirection * smoothInputY * ladderSpeed * inputModifyFactor * ((playerCamera.forward.y > ladderLookThreshold) ? 1f : (-1f));
				moveDirection.x = smoothInputX * ladderSpeed / 1.75f * inputModifyFactor;
				moveDirection.z = smoothInputY * ladderSpeed / 1.75f * inputModifyFactor;
				moveDirection = currentLadder.TransformDirection(moveDirection);
				// An angle under 90 degrees between the ladder-to-player vector and the player's
				// facing detaches the ladder.
				ladderAngle = Vector3.Angle(cachedTransform.position - currentLadder.position, cachedTransform.forward);
				if (ladderAngle < 90f)
				{
					RemoveLadder(currentLadder);
				}
				if (Input.GetKeyDown(KeyCode.Space))
				{
					moveDirection.y = jumpSpeed;
					// Space pushes away from the ladder along its local z and detaches it.
					moveDirection.z = -3.5f;
					moveDirection = currentLadder.TransformDirection(moveDirection);
					RemoveLadder(currentLadder);
				}
				movementState = 4;
			}
			UpdateCrossHair();
		}
		else if (!isGrounded)
		{
			moveDirection.y -= gravity * Time.deltaTime;
		}
		else
		{
			moveDirection = Vector3.Lerp(moveDirection, Vector3.zero, Time.deltaTime * 1.5f);
		}
		// The Below flag from this move becomes the grounded state the next Update relies on.
		isGrounded = (characterController.Move(moveDirection * Time.deltaTime) & CollisionFlags.Below) != 0;
		isMoving = characterController.velocity.magnitude > 0.15f;
	}

	public void AssignLadder(Transform ladder)
	{
		currentLadder = ladder;
		climbDirection = currentLadder.up;
	}

	private void Start()
	{
		PlayerNetwork component = GetComponent<PlayerNetwork>();
		firstPersonView = component.FirstPersonView.transform;
		playerCamera = component.PlayerCameraTransform.transform;
		characterController = GetComponent<CharacterController>();
		cachedTransform = base.transform;
		speed = walkSpeed;
		// Kept 0.1 under the controller's slope limit.
		slopeLimit = characterController.slopeLimit - 0.1f;
		defaultViewPosition = firstPersonView.localPosition;
		standingHeight = characterController.height;
		// CanStandUp probes upward over the full standing height.
		rayDistance = standingHeight;
		isMoving = false;
		firstPersonViewRotation = Vector3.zero;
		CROSSHAIR_FIRE_SIZE_MULTIPLIER = 0f;
	}

	public void RemoveLadder(Transform ladder)
	{
		if (currentLadder == ladder)
		{
			currentLadder = null;
		}
	}

	private void ApplyFallDamage(float fallDistance)
	{
		fallSlowDown = 0.35f;
		firstPersonViewRotation = new Vector3(firstPersonViewRotation.x, firstPersonViewRotation.y, 7f);
		// The cast happens before the multiply: a fall of 12.7 becomes 12 and gives 36.
		int[] damageData = new int[3] { 25, (int)fallDistance * 3, 1 };
		playerNetwork.DamagePlayer(damageData);
	}

	private void FixedUpdate()
	{
		// Cleared every physics step.
		isSliding = false;
	}

	private System.Collections.IEnumerator CrouchTransition()
	{
		// Example: a standing height of 2 becomes about 1.33 crouched, with the center raised to
		// half of that so the capsule bottom stays at the feet.
		characterController.height = (isCrouching ? (standingHeight / 1.5f) : standingHeight);
		characterController.center = new Vector3(0f, characterController.height / 2f, 0f);
		targetViewHeight = (isCrouching ? (defaultViewPosition.y / 1.5f) : defaultViewPosition.y);
		// The camera eases toward the target height at rate 11 per second until within 0.01 of it.
		while (Mathf.Abs(targetViewHeight - firstPersonView.localPosition.y) > 0.01f)
		{
			firstPersonView.localPosition = Vector3.Lerp(firstPersonView.localPosition, new Vector3(defaultViewPosition.x, targetViewHeight, defaultViewPosition.z), Time.deltaTime * 11f);
			yield return null;
		}
	}
}
