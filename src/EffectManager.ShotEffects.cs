/*
 * Manages pooled shot visuals for a Unity component: line-renderer traces and decal objects, each
 * pool held in an array alongside a parallel array of coroutine enumerators. The pool setup
 * methods fill these arrays from _effectManagerSettings, and they must run before any Show or
 * Place method, because those methods index the arrays with bulletTraceIndex or decalIndex. Each
 * Show or Place method stops the coroutine already stored in the current slot and starts a new one
 * there. The Process methods take an ItemList from MessageBus and walk it. Each active item gets
 * one trace and each hidden item gets a decal, so a single item can produce both.
 */
using System.Collections;
using UnityEngine;

public partial class EffectManager : MonoBehaviour
{
    /// <summary>
    /// Reuses the trace slot at bulletTraceIndex: it stops the coroutine stored there, then stores
    /// and starts a new CreateTraceRoutine2 enumerator for the segment from start to end. The index
    /// is read here but not changed. A null bulletTraceRoutines array throws
    /// NullReferenceException. An index outside 0 to BulletTraceMaxAmount - 1 throws
    /// IndexOutOfRangeException, and with a pool size of zero every index does.
    /// </summary>
    public void ShowBulletTraceFromOrigin(Vector3 start, Vector3 end)
    {
        // The slot is about to be overwritten. Without this stop, the earlier coroutine would keep
        // running with no reference left through which to stop it.
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Registers ApplyNetworkShotEffects for ItemList messages. Several subscribe methods here
    /// register this same handler, and UnsubscribeShotHitEffects and UnsubscribeShotImpacts remove
    /// it.
    /// </summary>
    private void SubscribeShotBulletTraces()
    {
        MessageBus.Subscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// Builds a decal pool of DecalMaxAmount prefab instances, all left active, under a newly
    /// created container object. decalRoutines gets the same length, so slot i in both arrays
    /// refers to the same decal. Each call creates a new container and new instances and replaces
    /// both arrays.
    /// </summary>
    private void InitializeDecalPoolShown()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("Liquid Science").transform;

        // With DecalMaxAmount at zero the loop does nothing and leaves empty arrays under an empty
        // container. A negative amount throws OverflowException when the arrays are allocated,
        // before the container exists.
        for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Uses the same slot logic as ShowBulletTraceFromOrigin and produces the same routine for the
    /// given points.
    /// </summary>
    public void ShowHitBulletTrace(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Walks the items in order. A grounded active item goes to ShowHitBulletTrace, with its origin
    /// as start and its GetVelocity value as end. Any other active item goes to
    /// ShowMissedBulletTrace with a projected end. The hidden check is separate from the active
    /// check, so an item can get a trace, a decal, both or neither.
    /// </summary>
    private void ProcessShotHits(ItemList itemList)
    {
        for (int i = 0; i < itemList.Items.Count; i++)
        {
            if (itemList.Items[i].GetIsActive())
            {
                if (itemList.Items[i].GetIsGrounded())
                {
                    ShowHitBulletTrace(itemList.Items[i].GetOrigin(), itemList.Items[i].GetVelocity());
                }
                else
                {
                    // The end point is the origin plus GetDestination scaled by
                    // BulletTraceNonHitDistance. For origin (0, 1, 0), destination (0, 0, 1) and a
                    // distance of 50, the trace ends at (0, 1, 50). The destination's length also
                    // scales the result, so a length of 2 doubles the reach.
                    ShowMissedBulletTrace(itemList.Items[i].GetOrigin(), itemList.Items[i].GetOrigin() + itemList.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.Items[i].IsHidden)
            {
                // Passes the item's GetVelocity and GetNormal values to InstantiateDecal. The list
                // is read through both Items and GetItems at index i, so both must hold at least
                // Items.Count entries.
                InstantiateDecal(itemList.Items[i].GetVelocity(), itemList.GetItems()[i].GetNormal());
            }
        }
    }

    /// <summary>
    /// Applies the trace slot pattern to decalRoutines at decalIndex, using a CreateDecal
    /// enumerator. It needs a built decal pool and a decalIndex within range.
    /// </summary>
    public void PlaceDecalAt(Vector3 start, Vector3 end)
    {
        if (decalRoutines[decalIndex] != null)
        {
            StopCoroutine(decalRoutines[decalIndex]);
        }

        decalRoutines[decalIndex] = CreateDecal(start, end);
        StartCoroutine(decalRoutines[decalIndex]);
    }

    /// <summary>
    /// Builds the trace pool with every LineRenderer disabled, so none of them renders right after
    /// setup. bulletTraceRoutines gets the same length so each trace has one routine slot.
    /// </summary>
    private void InitializeBulletTracePoolHidden()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];

        Transform markersContainer_new = new GameObject("Milliseconds").transform;

        for (int i = 0; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            // GetComponent returns null when the prefab's root has no LineRenderer. In that case
            // the next line throws NullReferenceException.
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = false;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Builds the same trace pool as the hidden variant but leaves every LineRenderer enabled right
    /// after instantiation.
    /// </summary>
    private void InitializeBulletTracePoolShown()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];
        Transform markersContainer_new = new GameObject("Test Description").transform;

        for (int i = 0; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = true;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    private void SubscribeShotHitEffects()
    {
        MessageBus.Subscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// Has the same effect as InitializeBulletTracePoolShown except for the container's name.
    /// </summary>
    private void InitializeBulletTracePoolShownAlt()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];

        Transform markersContainer_new = new GameObject("Subscribe can't be called for empty or null channels-list.").transform;

        for (int i = 0; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = true;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Has the same effect as InitializeDecalPoolShown except for the container's name.
    /// </summary>
    private void InitializeDecalPoolShownAlt()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject(" ∆ ").transform;

        for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    private void SubscribeShotDecals()
    {
        MessageBus.Subscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// The loop bound comes from GetItemsList, while entries are also read through Items and
    /// GetItems at the same i, so each accessor must have at least that many entries. A grounded
    /// active item goes to InstantiateBulletTrace with its velocity value as end. Any other active
    /// item goes to ShowBulletTraceEnd with the projected end.
    /// </summary>
    private void ProcessShotDecals(ItemList itemList)
    {
        for (int i = 0; i < itemList.GetItemsList().Count; i++)
        {
            if (itemList.GetItemsList()[i].GetIsActive())
            {
                if (itemList.Items[i].GetIsGrounded())
                {
                    InstantiateBulletTrace(itemList.GetItemsList()[i].GetOrigin(), itemList.Items[i].GetVelocity());
                }
                else
                {
                    ShowBulletTraceEnd(itemList.GetItems()[i].GetOrigin(), itemList.Items[i].GetOrigin() + itemList.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItems()[i].IsHidden)
            {
                InstantiateDecal(itemList.Items[i].GetVelocity(), itemList.Items[i].GetNormal());
            }
        }
    }

    /// <summary>
    /// Calls CreateTracePoolForAwake and then CreateDecalPoolOnAwake. ClearBulletTracesAndDecals,
    /// ResetEffectPools, ClearPoolsAndHandlers and ResetPoolsAndSubscriptions make the same two
    /// calls in the same order.
    /// </summary>
    private void ClearAllEffects()
    {
        CreateTracePoolForAwake();
        CreateDecalPoolOnAwake();
    }

    /// <summary>
    /// Uses the same slot logic as ShowBulletTraceFromOrigin.
    /// </summary>
    public void ShowBulletTraceSegment(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Uses the same slot logic as ShowBulletTraceFromOrigin. ProcessShotDecals uses it for active
    /// items that are not grounded.
    /// </summary>
    public void ShowBulletTraceEnd(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Has the same effect as InitializeDecalPoolShown, building active decals under its own
    /// container.
    /// </summary>
    private void InitializeDecalPoolShownRpc()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("RPC_DistributeDefuseInfo").transform;

        for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    private void SubscribeShotTraceEvents()
    {
        MessageBus.Subscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// Removes ApplyNetworkShotEffects from the ItemList subscribers. UnsubscribeShotImpacts makes
    /// the identical call.
    /// </summary>
    private void UnsubscribeShotHitEffects()
    {
        MessageBus.Unsubscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// Returns the enumerator from CreateTraceRoutine2 unchanged and does not start it, because the
    /// caller passes it to StartCoroutine. CreateTraceRoutineAlt and CreateMissTraceRoutine do the
    /// same.
    /// </summary>
    private IEnumerator CreateTraceRoutine(Vector3 start, Vector3 end)
    {
        return CreateTraceRoutine2(start, end);
    }

    /// <summary>
    /// Grounded active items go to ShowMissedBulletTrace with the velocity value as end, and other
    /// active items go to ShowHitBulletTrace with the projected end. Both methods reach
    /// CreateTraceRoutine2 through the same slot logic, so the only difference is the end point
    /// passed.
    /// </summary>
    private void ProcessShotTraceEvents(ItemList itemList)
    {
        for (int i = 0; i < itemList.GetItems().Count; i++)
        {
            if (itemList.Items[i].GetIsActive())
            {
                if (itemList.Items[i].GetIsGrounded())
                {
                    ShowMissedBulletTrace(itemList.Items[i].GetOrigin(), itemList.Items[i].GetVelocity());
                }
                else
                {
                    ShowHitBulletTrace(itemList.Items[i].GetOrigin(), itemList.Items[i].GetOrigin() + itemList.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.Items[i].IsHidden)
            {
                InstantiateDecal(itemList.GetItems()[i].GetVelocity(), itemList.Items[i].GetNormal());
            }
        }
    }

    private IEnumerator CreateTraceRoutineAlt(Vector3 start, Vector3 end)
    {
        return CreateTraceRoutine2(start, end);
    }

    /// <summary>
    /// Makes the same two pool setup calls as ClearAllEffects.
    /// </summary>
    private void ClearBulletTracesAndDecals()
    {
        CreateTracePoolForAwake();
        CreateDecalPoolOnAwake();
    }

    private void ResubscribeShotBulletTraces()
    {
        MessageBus.Subscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// Makes the same two pool setup calls as ClearAllEffects.
    /// </summary>
    private void ResetEffectPools()
    {
        CreateTracePoolForAwake();
        CreateDecalPoolOnAwake();
    }

    /// <summary>
    /// Uses the same slot logic as ShowBulletTraceFromOrigin. ProcessShotBullets calls it for
    /// grounded active items.
    /// </summary>
    public void ShowTracedHit(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Registers ProcessShotRicochets itself as the ItemList handler, not ApplyNetworkShotEffects.
    /// </summary>
    private void SubscribeShotRicochets()
    {
        MessageBus.Subscribe<ItemList>(ProcessShotRicochets);
    }

    private void UnsubscribeShotImpacts()
    {
        MessageBus.Unsubscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// Removes ProcessShotBullets from the ItemList subscribers.
    /// </summary>
    private void UnsubscribeShotBullets()
    {
        MessageBus.Unsubscribe<ItemList>(ProcessShotBullets);
    }

    /// <summary>
    /// Uses the same slot logic as ShowBulletTraceFromOrigin. ProcessShotRicochets calls it for
    /// grounded active items.
    /// </summary>
    public void ShowTraceImpact(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// A grounded active item goes to InstantiateBulletTrace with its velocity value as end. Any
    /// other active item goes to ShowMissedBulletTrace with the projected end. The loop bound comes
    /// from GetItemsList.
    /// </summary>
    private void ProcessShotImpacts(ItemList itemList)
    {
        for (int i = 0; i < itemList.GetItemsList().Count; i++)
        {
            if (itemList.Items[i].GetIsActive())
            {
                if (itemList.Items[i].GetIsGrounded())
                {
                    InstantiateBulletTrace(itemList.Items[i].GetOrigin(), itemList.GetItems()[i].GetVelocity());
                }
                else
                {
                    ShowMissedBulletTrace(itemList.Items[i].GetOrigin(), itemList.Items[i].GetOrigin() + itemList.GetItems()[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItemsList()[i].IsHidden)
            {
                InstantiateDecal(itemList.GetItemsList()[i].GetVelocity(), itemList.Items[i].GetNormal());
            }
        }
    }

    /// <summary>
    /// A grounded active item goes to ShowTraceImpact. Any other active item goes to
    /// InstantiateBulletTrace with the projected end. A hidden item also gets a decal.
    /// </summary>
    private void ProcessShotRicochets(ItemList itemList)
    {
        for (int i = 0; i < itemList.Items.Count; i++)
        {
            if (itemList.Items[i].GetIsActive())
            {
                if (itemList.Items[i].GetIsGrounded())
                {
                    ShowTraceImpact(itemList.Items[i].GetOrigin(), itemList.Items[i].GetVelocity());
                }
                else
                {
                    // For origin (2, 0, 0), destination (1, 0, 0) and a BulletTraceNonHitDistance
                    // of 10, this end point is (12, 0, 0).
                    InstantiateBulletTrace(itemList.GetItemsList()[i].GetOrigin(), itemList.Items[i].GetOrigin() + itemList.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItems()[i].IsHidden)
            {
                InstantiateDecal(itemList.Items[i].GetVelocity(), itemList.Items[i].GetNormal());
            }
        }
    }

    /// <summary>
    /// Builds the same disabled trace pool as InitializeBulletTracePoolHidden under a differently
    /// named container.
    /// </summary>
    private void InitializeBulletTracePoolHiddenAlt()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];

        Transform markersContainer_new = new GameObject("Normal").transform;

        for (int i = 0; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = false;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Builds the same disabled trace pool as InitializeBulletTracePoolHidden under a differently
    /// named container.
    /// </summary>
    private void InitializeBulletTracePoolHiddenOwner()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];

        Transform markersContainer_new = new GameObject("owner: ").transform;

        for (int i = 0; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = false;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// A grounded active item goes to InstantiateBulletTrace with its velocity value as end. Any
    /// other active item goes to ShowBulletTraceSegment with the projected end.
    /// UnsubscribeShotSpawns removes this handler.
    /// </summary>
    private void ProcessShotSpawns(ItemList itemList)
    {
        for (int i = 0; i < itemList.Items.Count; i++)
        {
            if (itemList.GetItems()[i].GetIsActive())
            {
                if (itemList.Items[i].GetIsGrounded())
                {
                    InstantiateBulletTrace(itemList.Items[i].GetOrigin(), itemList.Items[i].GetVelocity());
                }
                else
                {
                    ShowBulletTraceSegment(itemList.GetItemsList()[i].GetOrigin(), itemList.Items[i].GetOrigin() + itemList.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItems()[i].IsHidden)
            {
                InstantiateDecal(itemList.Items[i].GetVelocity(), itemList.Items[i].GetNormal());
            }
        }
    }

    /// <summary>
    /// Builds the decal pool with every instance inactive, so no decal is visible or runs its
    /// components right after setup.
    /// </summary>
    private void InitializeDecalPoolHidden()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("The Final").transform;

        for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(false);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Uses the same slot logic as ShowBulletTraceFromOrigin.
    /// </summary>
    public void ShowRicochetTrace(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Uses the same slot logic as ShowBulletTraceFromOrigin. ProcessShotPenetrations calls it for
    /// grounded active items.
    /// </summary>
    public void ShowPenetratingTrace(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Makes the same two pool setup calls as ClearAllEffects.
    /// </summary>
    private void ClearPoolsAndHandlers()
    {
        CreateTracePoolForAwake();
        CreateDecalPoolOnAwake();
    }

    /// <summary>
    /// A grounded active item goes to ShowTracedHit with its velocity value as end. Any other
    /// active item goes to InstantiateBulletTrace with the projected end.
    /// </summary>
    private void ProcessShotBullets(ItemList itemList)
    {
        for (int i = 0; i < itemList.Items.Count; i++)
        {
            if (itemList.Items[i].GetIsActive())
            {
                if (itemList.GetItems()[i].GetIsGrounded())
                {
                    ShowTracedHit(itemList.GetItems()[i].GetOrigin(), itemList.Items[i].GetVelocity());
                }
                else
                {
                    InstantiateBulletTrace(itemList.Items[i].GetOrigin(), itemList.GetItems()[i].GetOrigin() + itemList.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.Items[i].IsHidden)
            {
                InstantiateDecal(itemList.Items[i].GetVelocity(), itemList.Items[i].GetNormal());
            }
        }
    }

    /// <summary>
    /// Registers ApplyNetworkShotEffects, the same handler as SubscribeShotBulletTraces.
    /// </summary>
    private void SubscribeShotBullets()
    {
        MessageBus.Subscribe<ItemList>(ApplyNetworkShotEffects);
    }

    /// <summary>
    /// Sets up traces through CreateTracePoolForAwake, then builds the decal pool with
    /// InitializeDecalPoolHiddenAlt, so the decals start inactive.
    /// </summary>
    private void InitializePoolsWithBulletTraces()
    {
        CreateTracePoolForAwake();
        InitializeDecalPoolHiddenAlt();
    }

    /// <summary>
    /// Differs from the other Show methods only in getting its routine from CreateMissTraceRoutine.
    /// That method forwards to CreateTraceRoutine2, so the running routine is the same kind.
    /// </summary>
    public void ShowMissedBulletTrace(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateMissTraceRoutine(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Does the same as PlaceDecalAt: it stops the decal slot's routine and starts a new
    /// CreateDecal enumerator at decalIndex.
    /// </summary>
    public void PlaceDecalAlongRay(Vector3 start, Vector3 end)
    {
        if (decalRoutines[decalIndex] != null)
        {
            StopCoroutine(decalRoutines[decalIndex]);
        }

        decalRoutines[decalIndex] = CreateDecal(start, end);
        StartCoroutine(decalRoutines[decalIndex]);
    }

    /// <summary>
    /// Has the same effect as InitializeDecalPoolShown, building active decals under its own
    /// container.
    /// </summary>
    private void InitializeDecalPoolShownMap()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("Map").transform;

        for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Makes the same two pool setup calls as ClearAllEffects.
    /// </summary>
    private void ResetPoolsAndSubscriptions()
    {
        CreateTracePoolForAwake();
        CreateDecalPoolOnAwake();
    }

    /// <summary>
    /// Builds the same inactive decal pool as InitializeDecalPoolHidden.
    /// InitializePoolsWithBulletTraces uses this variant.
    /// </summary>
    private void InitializeDecalPoolHiddenAlt()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("Bearded Angler").transform;

        for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(false);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Registers ProcessShotPenetrations itself as the ItemList handler.
    /// </summary>
    private void SubscribeShotPenetrations()
    {
        MessageBus.Subscribe<ItemList>(ProcessShotPenetrations);
    }

    /// <summary>
    /// Removes ProcessShotSpawns from the ItemList subscribers.
    /// </summary>
    private void UnsubscribeShotSpawns()
    {
        MessageBus.Unsubscribe<ItemList>(ProcessShotSpawns);
    }

    /// <summary>
    /// A grounded active item goes to ShowPenetratingTrace with its velocity value as end. Any
    /// other active item goes to InstantiateBulletTrace with the projected end. A hidden item gets
    /// a decal from its velocity and normal values.
    /// </summary>
    private void ProcessShotPenetrations(ItemList itemList)
    {
        for (int i = 0; i < itemList.Items.Count; i++)
        {
            if (itemList.Items[i].GetIsActive())
            {
                if (itemList.Items[i].GetIsGrounded())
                {
                    ShowPenetratingTrace(itemList.GetItems()[i].GetOrigin(), itemList.Items[i].GetVelocity());
                }
                else
                {
                    InstantiateBulletTrace(itemList.Items[i].GetOrigin(), itemList.Items[i].GetOrigin() + itemList.Items[i].GetDestination() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.Items[i].IsHidden)
            {
                InstantiateDecal(itemList.GetItems()[i].GetVelocity(), itemList.Items[i].GetNormal());
            }
        }
    }

    /// <summary>
    /// Returns the CreateTraceRoutine2 enumerator without starting it. ShowMissedBulletTrace stores
    /// it in the current trace slot and starts it.
    /// </summary>
    private IEnumerator CreateMissTraceRoutine(Vector3 start, Vector3 end)
    {
        return CreateTraceRoutine2(start, end);
    }
}
