/*
 * Turns queued fire messages into physics raycasts and publishes the results, and each frame
 * tracks what the local player's camera is aimed at. Update first handles at most one queued
 * payload: each of its Points is cast as a direction from its Velocity position, and the nearest
 * hit or a miss becomes a MoveSample. The hits and the samples are then published as two separate
 * messages. Then, while a living local player with a camera exists, it casts along the camera's
 * forward to the current weapon's range and keeps the nearest hit in ClosestHit.
 * RaycastToSomewhere offers a separate nearest-hit cast with the default layer mask.
 */
using System.Collections.Generic;
using UnityEngine;

public class RaycastManager : MonoBehaviour
{
	public static RaycastManager instance;
	public RoomController roomController;

	public FPSController fpsController;

	Ray leftRay;
	int leftRayHits;
	float hitDistanceLeft;
	/// <summary>
	/// Keeps the last nearest hit until a cast with no hits clears it to null, and is left
	/// unchanged when PerformCastLeft returns early because there is no weapon.
	/// </summary>
	private System.Nullable<RaycastHit> resultLeft = null;
	public RaycastHit? ClosestHit
	{
		get 
		{ return resultLeft; }
	}

	Ray rayVector;
	int rayHits;

	[SerializeField]
	public LayerMask _cosMaskLocal;
	Vector3 ExplosionPosition = new Vector3(0, 0, 0);
	float maxRaysLength = 100f;

	/// <summary>
	/// Each buffer holds 15 entries, and RaycastNonAlloc stores at most that many hits, dropping
	/// the rest.
	/// </summary>
	RaycastHit[] leftHits = new RaycastHit[15];
	RaycastHit[] results = new RaycastHit[15];

	/// <summary>
	/// OnFireEnvelope adds payloads as they arrive and ProcessWeaponFiring takes one per frame, so
	/// a burst of payloads is spread over later frames.
	/// </summary>
	Queue<ParticleState> rayChecksPayload = new Queue<ParticleState>();
	ParticleState payload;
	Ray ray = new Ray();

	int shootRayHits;
	RaycastHit[] shootHits = new RaycastHit[15];
	private RaycastHit resultShoot;
	[SerializeField]
	public LayerMask _shootMaskRemote;
	[SerializeField]
	public LayerMask _shootMaskLocal;

	void Awake()
	{
		instance = this;
		roomController = gameObject.GetComponent<RoomController>();

		leftRay = new Ray();
		rayVector = new Ray();
	}

	List<MoveSample> _shootEpResults;
	MoveSample _epShootHitResult;
	RaycastResult _weaponEquipResult;

	List<RaycastHit> _rayRayHits;
	/// <summary>
	/// New lists are made for each payload because the previous ones were handed to the published
	/// results.
	/// </summary>
	void InitShootValues()
	{
		_rayRayHits = new List<RaycastHit>();
		_shootEpResults = new List<MoveSample>();
	}

	void OnEnable()
	{
		MessageBus.Subscribe<Envelope>(OnFireEnvelope);
	}

	void OnDisable()
	{
		MessageBus.Unsubscribe<Envelope>(OnFireEnvelope);
	}

	void OnFireEnvelope(Envelope envelope)
	{
		rayChecksPayload.Enqueue(envelope.Body);
	}

	void Update()
	{
		ProcessWeaponFiring();
		if (roomController.ourPlayer)
		{
			if (!fpsController)
			{
				fpsController = roomController.ourPlayer.gameObject.GetComponent<FPSController>();
			}
			if (!roomController.ourPlayer.playerKilled && fpsController.playerCamera)
			{
				PerformCastLeft();
			}
		}
	}

	void ProcessWeaponFiring()
	{
		if (rayChecksPayload.Count == 0)
		{
			return;
		}
		payload = rayChecksPayload.Dequeue();
		InitShootValues();
		for (int i = 0; i < payload.Points.Length; i++)
		{
			ray.origin = payload.Velocity;
			ray.direction = payload.Points[i];

			// Uses the local mask when IsActive is true and the remote mask otherwise, with Radius
			// as the cast length.
			shootRayHits = Physics.RaycastNonAlloc(ray, shootHits, payload.Radius, payload.IsActive ? _shootMaskLocal : _shootMaskRemote);
			if (shootRayHits == 0)
			{
				FillShootCast();
			}
			else
			{
				resultShoot = shootHits[0];
				// RaycastNonAlloc returns hits in no fixed order, so the nearest one is found by
				// scanning.
				for (int j = 0; j < shootRayHits; j++)
				{
					if (resultShoot.distance > shootHits[j].distance)
						resultShoot = shootHits[j];
				}

				FillShootHit();
			}
		}
		BroadcastRayResult();
		BroadcastShootResults();
	}

	void FillShootCast()
	{
		// A miss puts the cast direction in the second slot and zero vectors for point and normal,
		// while a hit puts a zero vector there and fills in point and normal.
		_epShootHitResult = new MoveSample(payload.Origin, ray.direction, ExplosionPosition, ExplosionPosition, false, false, payload.IsVisible);
		_shootEpResults.Add(_epShootHitResult);
	}

	void FillShootHit()
	{
		_rayRayHits.Add(resultShoot);
		// The hit is stable only when payload.IsLocked is true and the hit object has none of the
		// four body or hit box tags.
		bool stable = payload.IsLocked && !resultShoot.transform.CompareTag("Body") && !resultShoot.transform.CompareTag("TutorialBody") && !resultShoot.transform.CompareTag("HitBox") && !resultShoot.transform.CompareTag("LocalHitBox");
		_epShootHitResult = new MoveSample(payload.Origin, ExplosionPosition, resultShoot.point, resultShoot.normal, true, stable, payload.IsVisible);
		_shootEpResults.Add(_epShootHitResult);
	}

	void BroadcastRayResult()
	{
		_weaponEquipResult = new RaycastResult(_rayRayHits, payload);
		MessageBus.Publish<RaycastResultPool>(RaycastResultPool.Create(_weaponEquipResult));
	}

	void BroadcastShootResults()
	{
		MessageBus.Publish<ItemList>(ItemList.CreateFromSource(_shootEpResults));
	}

	void PerformCastLeft()
	{
		if (!Inventory.Instance.CurrentWeapon)
		{
			return;
		}
		leftRay.origin = fpsController.playerCamera.position;
		leftRay.direction = fpsController.playerCamera.forward;
		maxRaysLength = Inventory.Instance.CurrentWeapon != null ? Inventory.Instance.CurrentWeapon.Range : 100f;

		// Clears distances left over from the previous frame, because the loop below scans all 15
		// entries rather than just leftRayHits, and any entry with distance 0 is skipped.
		ReallocateLeftHitsIfNeed(leftHits);
		leftRayHits = Physics.RaycastNonAlloc(leftRay, leftHits, maxRaysLength, _cosMaskLocal);
		if (leftRayHits == 0)
		{
			resultLeft = null;
			return;
		}
		// For example, entries with distances 4, 0 and 2.5 leave 2.5 as the closest.
		hitDistanceLeft = Mathf.Infinity;
		for (int i = 0; i < leftHits.Length; i++)
		{
			if (leftHits[i].distance > 0f && leftHits[i].distance < hitDistanceLeft)
			{
				hitDistanceLeft = leftHits[i].distance;
				resultLeft = leftHits[i];
			}
		}
	}

	void ReallocateLeftHitsIfNeed(RaycastHit[] hits)
	{
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].distance > 0f)
				hits[i].distance = 0f;
		}
	}

	#region RayCast Between Two Position

	public RaycastHit? RaycastToSomewhere(Vector3 to, float dist)
	{
		// Returns null until an FPSController has been found, and casts from the camera toward
		// 'to' for dist units, which may stop short of 'to' or pass beyond it.
		return fpsController == null ? (RaycastHit?)null : RaycastToSomewhere(fpsController.playerCamera.position, to - fpsController.playerCamera.position, dist);
	}

	public RaycastHit? RaycastToSomewhere(Vector3 origin, Vector3 axis, float distance)
	{
		rayVector.origin = origin;
		rayVector.direction = axis;
		rayHits = Physics.RaycastNonAlloc(rayVector, results, distance);
		if (rayHits == 0)
		{
			return null;
		}
		// Starts from the first entry and keeps the smallest distance among the rayHits filled
		// entries.
		int returnIndex = 0;
		float shortestDistance = results[0].distance;
		for (int i = 0; i < rayHits; i++)
		{
			if (results[i].distance < shortestDistance)
			{
				shortestDistance = results[i].distance;
				returnIndex = i;
			}
		}
		return results[returnIndex];
	}
	#endregion
}
