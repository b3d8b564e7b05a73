/*
 * Turns look input into camera rotation each LateUpdate. A yaw object (MouseX) or pitch object
 * (MouseY) accumulates clamped angles, adds aim assist, and rotates relative to its starting local
 * rotation, while an orbit object circles a target at a fixed distance. AssignTarget sets the
 * orbit angles and starts CMFLMECPNJN, which glides the camera to its orbit point before setting
 * isOrbitReady so LateUpdate takes over. Recoil raises rotationY through a coroutine. Aim assist
 * checks one enemy candidate per frame from a queue, keeps a current target, and adds that
 * target's frame-to-frame angular motion, scaled by the gravity settings, to the stored angles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FPSMouseLook : MonoBehaviour
{
	public enum MouseAxis
	{
		MouseX = 0,
		MouseY = 1,
		MouseOrbit = 2
	}

	public MouseAxis axes;

	[HideInInspector]
	public Transform target;

	private float rotationX;
	private float rotationY;
	/// <summary>
	/// Captured in Start; yaw and pitch are applied on top of it, so the accumulated angles are
	/// offsets from the scene pose.
	/// </summary>
	private Quaternion originalRotation;
	private bool isRecoiling;
	private float recoilOffset;
	/// <summary>
	/// Gates the orbit branch of LateUpdate; it is false while CMFLMECPNJN is still moving the
	/// camera into place.
	/// </summary>
	private bool isOrbitReady;

	[SerializeField]
	private AimAssistSettings AimAssistSettings;

	private float targetInvalidTimer;
	private Quaternion lastTargetRotation;
	private float lastTargetAngleFactor;
	private AimAssistTarget crosshairTarget;
	private AimAssistTarget currentTarget;
	private bool isNewTarget;
	/// <summary>
	/// 0 when the target sits on the view axis, 1 at the cone edge or outside it; lower means
	/// better aligned.
	/// </summary>
	private float targetAngleFactor;
	private AimAssistTarget visibilityCheckTarget;
	private AimAssistTarget hitTarget;
	private RaycastHit? lastRaycastHit;

	public AimAssistTarget tryToPerformAimAssistTarget;
	public Vector2 aimAssistAddition;

	private float minimumY = -60f;
	private float maximumY = 60f;
	private float minimumX = -360f;
	private float maximumX = 360f;
	private float recoilAmount = 0.15f;
	private float orbitDistance = 5f;
	private Vector3 emptyVector = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Refilled only once drained, so each frame tests a single candidate; with three enemies each
	/// is tested every third frame.
	/// </summary>
	private Queue<AimAssistTarget> candidateTargets = new Queue<AimAssistTarget>();

	private void Start()
	{
		if (GetComponent<Rigidbody>())
		{
			// Stops physics from rotating the body against the rotation written in LateUpdate.
			GetComponent<Rigidbody>().freezeRotation = true;
		}
		originalRotation = transform.localRotation;
	}

	private void LateUpdate()
	{
		if (axes == MouseAxis.MouseX)
		{
			rotationX += PlayerPrefsStore.LookInput.x * PlayerPrefsStore.LookSensitivity;
			// With ±360 limits the clamp only wraps: 370 becomes 10.
			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			// Runs after the clamp and before the rotation is built, so the x addition shows this
			// frame but is not clamped until the next.
			ApplyAimAssist();
			Quaternion angleAxis = Quaternion.AngleAxis(rotationX, Vector3.up);
			transform.localRotation = originalRotation * angleAxis;
		}

		if (axes == MouseAxis.MouseY)
		{
			rotationY += PlayerPrefsStore.LookInput.y * PlayerPrefsStore.LookSensitivity;
			rotationY = ClampAngle(rotationY, minimumY, maximumY);
			// The pitch object takes its own aim assist, whose y addition applies this same frame.
			ApplyAimAssist();
			// The angle is negated so that a larger rotationY tilts the view upward.
			Quaternion angleAxis = Quaternion.AngleAxis(-rotationY, Vector3.right);
			transform.localRotation = originalRotation * angleAxis;
		}

		if (axes == MouseAxis.MouseOrbit && isOrbitReady && target)
		{
			rotationX += PlayerPrefsStore.LookInput.x * PlayerPrefsStore.LookSensitivity;
			rotationY += PlayerPrefsStore.LookInput.y * PlayerPrefsStore.LookSensitivity;
			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			rotationY = ClampAngle(rotationY, minimumY, maximumY);
			Quaternion rotation = Quaternion.Euler(rotationY, rotationX, 0f);
			// Places the camera orbitDistance behind the target along the rotated forward axis;
			// with identity rotation and the target at the origin it lands at (0,0,-5).
			Vector3 vector = rotation * new Vector3(0f, 0f, -orbitDistance) + target.position;
			transform.rotation = rotation;
			transform.position = vector;
		}
	}

	public void AssignTarget(Transform newTarget)
	{
		// Unity's object truthiness treats a destroyed transform as null.
		if (newTarget)
		{
			rotationX = newTarget.eulerAngles.y;
			rotationY = 25f;
			target = newTarget;
			isOrbitReady = false;
		}
		else
		{
			// With no target the orbit branch stays idle even though isOrbitReady is true, because
			// LateUpdate also requires a target.
			rotationX = transform.eulerAngles.y;
			rotationY = 0f;
			target = null;
			isOrbitReady = true;
		}
		if (target)
		{
			// Stopping by name first ensures only one glide runs when a new target arrives
			// mid-move.
			StopCoroutine("CMFLMECPNJN");
			StartCoroutine("CMFLMECPNJN");
		}
	}

	private IEnumerator CMFLMECPNJN()
	{
		Quaternion orbitRotation = Quaternion.Euler(rotationY, rotationX, 0f);
		transform.rotation = orbitRotation;
		// The goal is recomputed every frame, so a moving target is followed at 79 units per
		// second until within 0.1; a destroyed target ends the loop and still marks the orbit
		// ready.
		while (target && Vector3.Distance(orbitRotation * new Vector3(0f, 0f, -orbitDistance) + target.position, transform.position) > 0.1f)
		{
			transform.position = Vector3.MoveTowards(transform.position, orbitRotation * new Vector3(0f, 0f, -orbitDistance) + target.position, Time.deltaTime * 79f);
			yield return null;
		}
		isOrbitReady = true;
	}

	public void Recoil()
	{
		// Resetting the offset restarts the ramp inside a coroutine already running instead of
		// starting a second one.
		recoilOffset = 0f;
		if (!isRecoiling)
		{
			StartCoroutine(RecoilRoutine());
		}
	}

	private IEnumerator RecoilRoutine()
	{
		isRecoiling = true;
		// At 60 fps the lerp step is 0.25, giving offsets of about 0.0375, 0.066, 0.087 and 0.103;
		// after the fourth the loop ends, having added about 0.29 to rotationY.
		while (recoilOffset < recoilAmount - 0.05f)
		{
			if (recoilOffset < recoilAmount / 1.5f)
			{
				recoilOffset = Mathf.Lerp(recoilOffset, recoilAmount, Time.deltaTime * 15f);
			}
			else
			{
				recoilOffset = Mathf.Lerp(recoilOffset, recoilAmount, Time.deltaTime * 9f);
			}
			rotationY += recoilOffset;
			yield return null;
		}
		isRecoiling = false;
	}

	/// <summary>
	/// Wraps only once before clamping: 400 with limits -60 and 60 becomes 40.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}

	private void ApplyAimAssist()
	{
		// Cleared first so nothing is added when Amount is zero.
		aimAssistAddition = Vector2.zero;
		bool hasCrosshairTarget = TryGetCrosshairTarget();
		tryToPerformAimAssistTarget = GetNextCandidate();
		Vector3 vector = emptyVector;
		float num = 0f;
		if (tryToPerformAimAssistTarget != null)
		{
			// Visible means the raycast toward the candidate struck a targetable body or hitbox.
			if (TryGetTargetDirection(tryToPerformAimAssistTarget, out vector, out num))
			{
				tryToPerformAimAssistTarget.IsVisible = true;
			}
			else
			{
				tryToPerformAimAssistTarget.IsVisible = false;
				tryToPerformAimAssistTarget = null;
			}
		}
		if (AimAssistSettings.Amount > 0f)
		{
			// A crosshair hit takes priority over cone candidates; isNewTarget makes
			// CalculateAimAssist record a reference rotation and add nothing for one frame.
			if (hasCrosshairTarget && crosshairTarget)
			{
				if (currentTarget != crosshairTarget)
				{
					currentTarget = crosshairTarget;
					isNewTarget = true;
				}
			}
			else if (tryToPerformAimAssistTarget != null && tryToPerformAimAssistTarget != currentTarget)
			{
				ConsiderTarget(tryToPerformAimAssistTarget, vector, num);
			}
			aimAssistAddition = CalculateAimAssist();
		}
		rotationX += aimAssistAddition.x;
		rotationY -= aimAssistAddition.y;
	}

	private bool TryGetCrosshairTarget()
	{
		RaycastHit? closestHit = RaycastManager.instance.ClosestHit;
		if (!closestHit.HasValue)
		{
			return false;
		}
		if (closestHit.Value.transform == null)
		{
			return false;
		}
		if (closestHit.Value.transform.CompareTag("HitBox") || closestHit.Value.transform.CompareTag("Body"))
		{
			// The router component links the struck collider to its aim assist target.
			hitTarget = closestHit.Value.transform.GetComponent<AimAssistRouter>().Target;
			if (hitTarget.IsTargetable)
			{
				crosshairTarget = hitTarget;
				return true;
			}
		}
		return false;
	}

	private AimAssistTarget GetNextCandidate()
	{
		// Dead targets are excluded only at enqueue time; a queued one can die before it is
		// dequeued.
		if (candidateTargets.Count == 0)
		{
			foreach (AimAssistTarget candidate in GetTargets(GameNetworkManager.Instance.LocalPlayerTeam))
			{
				if (!candidate.IsDead)
				{
					candidateTargets.Enqueue(candidate);
				}
			}
		}
		if (candidateTargets.Count == 0)
		{
			return null;
		}
		return candidateTargets.Dequeue();
	}

	private AimAssistTarget RaycastForTarget(Vector3 position, float maxDistance = 100f)
	{
		lastRaycastHit = RaycastManager.instance.RaycastToSomewhere(position, maxDistance);
		if (lastRaycastHit != null && lastRaycastHit.HasValue)
		{
			if (lastRaycastHit.Value.transform != null)
			{
				if (lastRaycastHit.Value.transform.CompareTag("Body") || lastRaycastHit.Value.transform.CompareTag("HitBox"))
				{
					if (lastRaycastHit.Value.transform.GetComponent<AimAssistRouter>().Target.IsTargetable)
					{
						return lastRaycastHit.Value.transform.GetComponent<AimAssistRouter>().Target;
					}
				}
			}
		}
		return null;
	}

	private Vector2 CalculateAimAssist()
	{
		Vector2 zero = Vector2.zero;
		if (currentTarget == null)
		{
			return zero;
		}
		// A dead target is dropped at once instead of waiting out the invalid timer.
		if (currentTarget.IsDead)
		{
			currentTarget = null;
			targetInvalidTimer = 0f;
			return zero;
		}
		Vector3 vector = emptyVector;
		float num = 0f;
		// A hidden or off-cone target is kept for up to TargetInvalidTime seconds; the timer
		// resets only when a target is dropped or newly taken.
		if (!TryGetTargetDirection(currentTarget, out vector, out num) || !IsWithinTargetAngle(vector, num, out targetAngleFactor))
		{
			targetInvalidTimer += Time.deltaTime;
			if (targetInvalidTimer > AimAssistSettings.TargetInvalidTime)
			{
				currentTarget = null;
				targetInvalidTimer = 0f;
				return zero;
			}
		}
		// A hidden target yields a zero direction, so no assist is added while the timer runs.
		if (vector == emptyVector)
		{
			return zero;
		}
		Quaternion quaternion = Quaternion.LookRotation(vector);
		// The first frame only stores the direction, so later deltas measure the target's movement
		// and not the jump to it.
		if (isNewTarget)
		{
			lastTargetRotation = quaternion;
			isNewTarget = false;
			targetInvalidTimer = 0f;
			lastTargetAngleFactor = targetAngleFactor;
			return zero;
		}
		float friction = (1f - targetAngleFactor) * AimAssistSettings.FrictionFactor;
		friction = Mathf.Min(friction, AimAssistSettings.MaxFriction * AimAssistSettings.Amount);
		zero *= 1f - friction;
		float approach = 1f;
		// When the angle factor shrinks, the target is moving toward the centre and
		// GravityApproachFactor scales the pull.
		if (targetAngleFactor - lastTargetAngleFactor < 0f)
		{
			approach = AimAssistSettings.GravityApproachFactor;
		}
		lastTargetAngleFactor = targetAngleFactor;
		// Rotation from last frame's direction to this frame's; normalizing its Euler angles turns
		// 359 into -1.
		Quaternion rotation = Quaternion.Inverse(lastTargetRotation) * quaternion;
		lastTargetRotation = quaternion;
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles = NormalizeAngles(eulerAngles);
		// Pull is strongest on axis: factor 0.25 with GravityFactor (2,2) and approach 1 gives
		// (1.5,1.5), then scaled by the distance curve and clamped to 0..MaxGravity.
		Vector2 gravity = approach * AimAssistSettings.GravityFactor * (1f - targetAngleFactor);
		gravity *= AimAssistSettings.GravityDistanceCurve.Evaluate(num);
		gravity.x = Mathf.Clamp(gravity.x, 0f, AimAssistSettings.MaxGravity);
		gravity.y = Mathf.Clamp(gravity.y, 0f, AimAssistSettings.MaxGravity);
		zero += new Vector2(eulerAngles.y * gravity.x, (0f - eulerAngles.x) * gravity.y) * AimAssistSettings.Amount;
		return zero;
	}

	private void ConsiderTarget(AimAssistTarget candidate, Vector3 direction, float distance)
	{
		float angleFactor = 0f;
		if (IsWithinTargetAngle(direction, distance, out angleFactor))
		{
			// A candidate replaces the current target only if it is better aligned or there is
			// none; dead candidates are skipped.
			if ((currentTarget != null && !(angleFactor < targetAngleFactor)) || candidate.IsDead)
			{
				return;
			}
			currentTarget = candidate;
			targetAngleFactor = angleFactor;
			isNewTarget = true;
		}
	}

	private bool TryGetTargetDirection(AimAssistTarget candidate, out Vector3 direction, out float distance)
	{
		Vector3 position = candidate.TargetTransform.position;
		// Passes if the ray to the candidate's position hits any targetable body, not necessarily
		// this candidate.
		visibilityCheckTarget = RaycastForTarget(position, 100f);
		if (visibilityCheckTarget != null)
		{
			direction = position - transform.position;
			distance = direction.magnitude;
			return true;
		}
		direction = emptyVector;
		distance = 0f;
		return false;
	}

	private List<AimAssistTarget> GetTargets(int team)
	{
		// Keeps the targets for which CheckTeam returns false for the local team.
		return AimAssistManager.Instance.AimAssistTargets.FindAll(t => !t.CheckTeam(team));
	}

	private bool IsWithinTargetAngle(Vector3 direction, float distance, out float angleFactor)
	{
		float angle = Vector3.Angle(direction, transform.forward);
		// Half-angle in degrees of a cone subtending TargetSize at this distance: size 1 at 10
		// units gives about 5.71, so a target 2.86 off-axis scores 0.5.
		float maxAngle = Mathf.Atan(AimAssistSettings.TargetSize / distance) * 57.29578f;
		if (angle > maxAngle)
		{
			angleFactor = 1f;
			return false;
		}
		angleFactor = angle / maxAngle;
		return true;
	}

	/// <summary>
	/// One wrap per axis suffices for Unity's 0..360 Euler output.
	/// </summary>
	private Vector3 NormalizeAngles(Vector3 angles)
	{
		if (angles.x > 180f)
		{
			angles.x -= 360f;
		}
		if (angles.x < -180f)
		{
			angles.x += 360f;
		}
		if (angles.y > 180f)
		{
			angles.y -= 360f;
		}
		if (angles.y < -180f)
		{
			angles.y += 360f;
		}
		if (angles.z > 180f)
		{
			angles.z -= 360f;
		}
		if (angles.z < -180f)
		{
			angles.z += 360f;
		}
		return angles;
	}
}
