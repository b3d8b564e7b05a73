/*
 * Builds fixed-size pools of disabled bullet-trace line renderers and decal objects, then replays
 * shot data received over the message bus as visual effects. Awake fills both pools under fresh
 * parent objects. While the component is enabled, ApplyNetworkShotEffects handles each ItemList
 * and can produce a trace, a decal, or both for each item. Each decal slot has a matching
 * coroutine slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class EffectManager : MonoBehaviour
{
	[SerializeField]
	private EffectManagerSettings _effectManagerSettings;

	private int bulletTraceIndex;

	private LineRenderer[] bulletTraces;

	/// <summary>
	/// One entry per pooled trace, sized together with bulletTraces.
	/// </summary>
	private IEnumerator[] bulletTraceRoutines;

	private int decalIndex;

	private GameObject[] decals;

	/// <summary>
	/// Parallel to decals: the coroutine last started for each slot, or null if that slot has never
	/// been used.
	/// </summary>
	private IEnumerator[] decalRoutines;

	/// <summary>
	/// Pairs with OnEnable, so a disabled manager gets no shot messages and its handler is not left
	/// registered.
	/// </summary>
	private void OnDisable()
	{
		MessageBus.Unsubscribe<ItemList>(ApplyNetworkShotEffects);
	}

	private void OnEnable()
	{
		MessageBus.Subscribe<ItemList>(ApplyNetworkShotEffects);
	}

	private void CreateTracePoolForAwake()
	{
		bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
		bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];
		Transform transform = new GameObject("Bullet_Trace_Parent").transform;
		for (int i = 0; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
		{
			// Each trace starts disabled, so nothing is drawn until a shot uses that slot.
			bulletTraces[i] = UnityEngine.Object.Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
			bulletTraces[i].enabled = false;
			bulletTraces[i].transform.SetParent(transform);
		}
	}

	/// <summary>
	/// Unity runs Awake before OnEnable, so both pools exist before the first shot message can
	/// arrive.
	/// </summary>
	private void Awake()
	{
		CreateTracePoolForAwake();
		CreateDecalPoolOnAwake();
	}

	private void CreateDecalPoolOnAwake()
	{
		decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
		decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];
		Transform transform = new GameObject("Decal_Parent").transform;
		for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
		{
			decals[i] = UnityEngine.Object.Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
			decals[i].SetActive(false);
			decals[i].transform.SetParent(transform);
		}
	}

	public void InstantiateDecal(Vector3 position, Vector3 direction)
	{
		// Stopping the old coroutine first keeps two coroutines from driving the same pooled
		// decal.
		if (decalRoutines[decalIndex] != null)
		{
			StopCoroutine(decalRoutines[decalIndex]);
		}
		decalRoutines[decalIndex] = CreateDecal(position, direction);
		StartCoroutine(decalRoutines[decalIndex]);
	}

	private void ApplyNetworkShotEffects(ItemList shotData)
	{
		for (int i = 0; i < shotData.Items.Count; i++)
		{
			if (shotData.Items[i].GetIsActive())
			{
				if (shotData.Items[i].GetIsGrounded())
				{
					InstantiateBulletTrace(shotData.Items[i].GetOrigin(), shotData.Items[i].GetVelocity());
				}
				else
				{
					// A miss has no hit point, so the trace ends a fixed distance along GetDestination():
					// origin (0,0,0), direction (0,0,1) and distance 50 end at (0,0,50).
					InstantiateBulletTrace(shotData.Items[i].GetOrigin(), shotData.Items[i].GetOrigin() + shotData.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
				}
			}
			// Decal placement is independent of GetIsActive and reads the hit point without
			// checking GetIsGrounded.
			if (shotData.Items[i].IsHidden)
			{
				InstantiateDecal(shotData.Items[i].GetVelocity(), shotData.Items[i].GetNormal());
			}
		}
	}

	private Vector3 cachedOrigin = new Vector3(0f, 0f, 0f);
}
