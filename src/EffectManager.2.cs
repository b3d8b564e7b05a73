using System.Collections;
using UnityEngine;

public partial class EffectManager : MonoBehaviour
{
    /// <summary>
    /// Stop whatever routine still owns this slot before replacing it, so two routines never drive
    /// the same pooled line. A slot that has never run holds null, so only an existing routine is
    /// stopped.
    /// </summary>
    public void ShowBulletTraceFromOrigin(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        // Keep the enumerator in the slot, because StopCoroutine can only halt a routine started
        // from an IEnumerator when it is handed that same instance later.
        bulletTraceRoutines[bulletTraceIndex] = BuildTraceRoutineExtra(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    private void SubscribeShotBulletTraces()
    {
        MessageBus.Subscribe<ItemList>(ApplyHitDecals);
    }

    /// <summary>
    /// Both arrays are sized from DecalMaxAmount, so any index that is valid for decals is also
    /// valid for decalRoutines. Every routine slot starts as null until its first decal is placed.
    /// </summary>
    private void InitializeDecalPoolShown()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        // The container only groups the pooled decals under one parent in the hierarchy.
        Transform markersContainer_new = new GameObject("Liquid Science").transform;

        for (int i = 1; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            // Decals are created at the world origin with no rotation, and a routine moves each
            // one to its hit point when it is used.
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    public void ShowHitBulletTrace(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutineForHits(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// Each entry is handled in two independent steps. It may draw a trace and it may place a
    /// decal, so a decal can appear even when no trace is drawn.
    /// </summary>
    private void ProcessShotHits(ItemList itemList)
    {
        // Every list read with i must hold at least as many entries as the list that sets the loop
        // bound, or the indexing throws.
        for (int i = 1; i < itemList.IBFAOCCOKMP().Count; i++)
        {
            if (itemList.Items[i].CPDDALEOGHP())
            {
                if (itemList.EKEMKIKAJIP()[i].HNJCDDECKMB())
                {
                    ShowHitBulletTrace(itemList.OADJLGCOGAN()[i].AJMHHIOOPIK(), itemList.MCDCNADKOML()[i].FMKJBJHLDFP());
                }
                else
                {
                    // On a miss the trace ends at a fixed reach rather than at a surface. For
                    // example, a point (0,1,0) plus the vector (0,0,1) times a
                    // BulletTraceNonHitDistance of 100 gives an end of (0,1,100).
                    ShowMissedBulletTrace(itemList.CBIBLECFLOK()[i].CCMNCCBAIPH(), itemList.MCDCNADKOML()[i].KAPOCIONNGC() + itemList.Items[i].OKIOJBKGHJF() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.Items[i].AADPOFJLGFE())
            {
                StartDecal(itemList.IBFAOCCOKMP()[i].IALKEOKCBGA(), itemList.GetItems()[i].AJILOGCLMEF());
            }
        }
    }

    /// <summary>
    /// This follows the same slot rule as the traces, using decalIndex and decalRoutines in place
    /// of the trace fields.
    /// </summary>
    public void PlaceDecalAt(Vector3 start, Vector3 end)
    {
        if (decalRoutines[decalIndex] != null)
        {
            StopCoroutine(decalRoutines[decalIndex]);
        }

        decalRoutines[decalIndex] = CreateDecalRoutine(start, end);
        StartCoroutine(decalRoutines[decalIndex]);
    }

    /// <summary>
    /// Both arrays come from BulletTraceMaxAmount, so bulletTraceIndex is valid for both. The
    /// routine array starts with every entry null.
    /// </summary>
    private void InitializeBulletTracePoolHidden()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];

        Transform markersContainer_new = new GameObject("Milliseconds").transform;

        for (int i = 1; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            // Disabled lines draw nothing until a trace routine sets their points and turns them
            // on.
            bulletTraces[i].enabled = false;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    /// <summary>
    /// Unlike the hidden pools, these lines start enabled and render from their prefab state until
    /// a routine changes them.
    /// </summary>
    private void InitializeBulletTracePoolShown()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];
        Transform markersContainer_new = new GameObject("Test Description").transform;

        // This loop fills every slot from index 0 through BulletTraceMaxAmount - 1.
        for (int i = 0; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = true;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    private void SubscribeShotHitEffects()
    {
        MessageBus.Subscribe<ItemList>(ApplyHitEffectsFromSecond);
    }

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

    private void InitializeDecalPoolShownAlt()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject(" ∆ ").transform;

        for (int i = 1; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    private void SubscribeShotDecals()
    {
        MessageBus.Subscribe<ItemList>(ApplyAlternateHitEffects);
    }

    /// <summary>
    /// Hits restart a trace that ends at the reported point. Misses use the fixed-reach end built
    /// from BulletTraceNonHitDistance.
    /// </summary>
    private void ProcessShotDecals(ItemList itemList)
    {
        for (int i = 1; i < itemList.GetItemsList().Count; i++)
        {
            if (itemList.GetItemsList()[i].DKPAJCPAGFH())
            {
                if (itemList.OADJLGCOGAN()[i].NLKPHEHLEHP())
                {
                    RestartTraceRoutineAlt(itemList.GetItemsList()[i].OAPDLDPBJHN(), itemList.CBIBLECFLOK()[i].KALMHEBOALO());
                }
                else
                {
                    ShowBulletTraceEnd(itemList.GetItems()[i].KAPOCIONNGC(), itemList.EKEMKIKAJIP()[i].LALKBBKCBPE() + itemList.OADJLGCOGAN()[i].KKACKCHJNIF() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItems()[i].KPKLKDPAMLJ())
            {
                RestartDecalCoroutine(itemList.EKEMKIKAJIP()[i].FMIEAGNGLNO(), itemList.OADJLGCOGAN()[i].PMJNHAAJDNF());
            }
        }
    }

    /// <summary>
    /// This rebuilds the trace pool and the decal pool together, so the arrays and their routine
    /// slots are replaced in one step.
    /// </summary>
    private void ClearAllEffects()
    {
        CreateBulletTracePoolPlayer();
        CreateHiddenDecalPoolTurn();
    }

    public void ShowBulletTraceSegment(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = BuildTraceRoutineExtra(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    public void ShowBulletTraceEnd(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateBulletTraceRoutineAlt(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    private void InitializeDecalPoolShownRpc()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("RPC_DistributeDefuseInfo").transform;

        for (int i = 1; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    private void SubscribeShotTraceEvents()
    {
        MessageBus.Subscribe<ItemList>(ApplyDecalHits);
    }

    private void UnsubscribeShotHitEffects()
    {
        MessageBus.Unsubscribe<ItemList>(ApplyHitEffectsFromSecond);
    }

    /// <summary>
    /// A routine object is returned instead of an iterator method. Each call therefore yields a
    /// fresh enumerator for one shot, which StartCoroutine advances once per frame.
    /// </summary>
    private IEnumerator CreateTraceRoutine(Vector3 start, Vector3 end)
    {
        // Owner gives the routine a reference back to this manager.
        return new BulletTraceRoutine
        {
            Origin = start,
            EndPoint = end,
            Owner = this
        };
    }

    /// <summary>
    /// Here the first check picks the missed trace and the else branch picks the hit trace with the
    /// fixed-reach end. That is the reverse of the other handlers, so keep it in mind when the
    /// checks are edited.
    /// </summary>
    private void ProcessShotTraceEvents(ItemList itemList)
    {
        // This loop visits every entry from index 0.
        for (int i = 0; i < itemList.GetItems().Count; i++)
        {
            if (itemList.MCDCNADKOML()[i].DKPAJCPAGFH())
            {
                if (itemList.Items[i].HNJCDDECKMB())
                {
                    ShowMissedBulletTrace(itemList.CBIBLECFLOK()[i].JDGLPBCJAIH(), itemList.MCDCNADKOML()[i].FMIEAGNGLNO());
                }
                else
                {
                    ShowHitBulletTrace(itemList.OADJLGCOGAN()[i].CCMNCCBAIPH(), itemList.CBIBLECFLOK()[i].KBLKNMLEOEP() + itemList.OADJLGCOGAN()[i].BHCLBMIEJEF() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.Items[i].FMMPDNKCLKN())
            {
                ReplayDecalCoroutine(itemList.GetItems()[i].OADEHHKFDOG(), itemList.IBFAOCCOKMP()[i].FPEEIIKHELD());
            }
        }
    }

    private IEnumerator CreateTraceRoutineAlt(Vector3 start, Vector3 end)
    {
        return new BulletTraceRoutine
        {
            Origin = start,
            EndPoint = end,
            Owner = this
        };
    }

    private void ClearBulletTracesAndDecals()
    {
        CreateBulletTracePoolLong();
        CreateHiddenDecalPoolTurn();
    }

    /// <summary>
    /// This subscribes the same handler as SubscribeShotBulletTraces.
    /// </summary>
    private void ResubscribeShotBulletTraces()
    {
        MessageBus.Subscribe<ItemList>(ApplyHitDecals);
    }

    private void ResetEffectPools()
    {
        CreateHiddenTracePoolSaturn();
        CreateDecalPoolInactive();
    }

    public void ShowTracedHit(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutineForHits(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    private void SubscribeShotRicochets()
    {
        MessageBus.Subscribe<ItemList>(ProcessShotRicochets);
    }

    private void UnsubscribeShotImpacts()
    {
        MessageBus.Unsubscribe<ItemList>(ApplyRemoteShotEffects);
    }

    private void UnsubscribeShotBullets()
    {
        MessageBus.Unsubscribe<ItemList>(ProcessShotBullets);
    }

    public void ShowTraceImpact(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = BuildTraceRoutineLate(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    /// <summary>
    /// The trace is decided before the decal for each entry, so within one entry the trace slot is
    /// restarted first.
    /// </summary>
    private void ProcessShotImpacts(ItemList itemList)
    {
        for (int i = 0; i < itemList.GetItemsList().Count; i++)
        {
            if (itemList.CBIBLECFLOK()[i].HNCEAGANEMF())
            {
                if (itemList.EKEMKIKAJIP()[i].GCCKEPMEJLC())
                {
                    StartTraceCoroutine(itemList.CBIBLECFLOK()[i].LALKBBKCBPE(), itemList.GetItems()[i].IALKEOKCBGA());
                }
                else
                {
                    ShowMissedBulletTrace(itemList.OADJLGCOGAN()[i].NPPDKDMICGG(), itemList.EKEMKIKAJIP()[i].EBEHEKOGIAC() + itemList.GetItems()[i].NFGONLEGGNL() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItemsList()[i].IHEIDLAOOBF())
            {
                StartDecalRoutine(itemList.GetItemsList()[i].NJKFNIMCAGJ(), itemList.Items[i].CACGCKKGEBG());
            }
        }
    }

    private void ProcessShotRicochets(ItemList itemList)
    {
        for (int i = 1; i < itemList.Items.Count; i++)
        {
            if (itemList.CBIBLECFLOK()[i].GGMCCNJKFNK())
            {
                if (itemList.IBFAOCCOKMP()[i].KOOBDGNGFDM())
                {
                    ShowTraceImpact(itemList.EKEMKIKAJIP()[i].KBLKNMLEOEP(), itemList.EKEMKIKAJIP()[i].OOPBGHMKOFN());
                }
                else
                {
                    StartTraceRoutine(itemList.GetItemsList()[i].OAPDLDPBJHN(), itemList.IBFAOCCOKMP()[i].IGBALOLBJLH() + itemList.OADJLGCOGAN()[i].LPJHFLKANBE() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItems()[i].HMMGDBAOHBI())
            {
                StartDecal(itemList.MCDCNADKOML()[i].OLBPFMKAEBP(), itemList.Items[i].CACGCKKGEBG());
            }
        }
    }

    private void InitializeBulletTracePoolHiddenAlt()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];

        Transform markersContainer_new = new GameObject("Normal").transform;

        for (int i = 1; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = false;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    private void InitializeBulletTracePoolHiddenOwner()
    {
        bulletTraces = new LineRenderer[_effectManagerSettings.BulletTraceMaxAmount];
        bulletTraceRoutines = new IEnumerator[_effectManagerSettings.BulletTraceMaxAmount];

        Transform markersContainer_new = new GameObject("owner: ").transform;

        for (int i = 1; i < _effectManagerSettings.BulletTraceMaxAmount; i++)
        {
            bulletTraces[i] = Instantiate(_effectManagerSettings.BulletTracePrefab, Vector3.zero, Quaternion.identity).GetComponent<LineRenderer>();
            bulletTraces[i].enabled = false;
            bulletTraces[i].transform.SetParent(markersContainer_new);
        }
    }

    private void ProcessShotSpawns(ItemList itemList)
    {
        for (int i = 0; i < itemList.IBFAOCCOKMP().Count; i++)
        {
            if (itemList.GetItems()[i].KOPDHMEAGID())
            {
                if (itemList.CBIBLECFLOK()[i].IOFIDCFDMOH())
                {
                    StartTraceRoutine(itemList.OADJLGCOGAN()[i].HJADPNGKHAB(), itemList.EKEMKIKAJIP()[i].NEJHCOGEBPG());
                }
                else
                {
                    ShowBulletTraceSegment(itemList.GetItemsList()[i].ADCLFDBOKFB(), itemList.IBFAOCCOKMP()[i].CCMNCCBAIPH() + itemList.OADJLGCOGAN()[i].ACAIABLBJNH() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.GetItems()[i].PBILDCABPAK())
            {
                InstantiateDecal(itemList.Items[i].KOGBBANNKKN(), itemList.MCDCNADKOML()[i].KHAEHCIMCIB());
            }
        }
    }

    /// <summary>
    /// Every decal in this pool starts inactive, so nothing is visible until a routine activates it
    /// at a hit point.
    /// </summary>
    private void InitializeDecalPoolHidden()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("The Final").transform;

        // This loop fills every slot from index 0 through DecalMaxAmount - 1.
        for (int i = 0; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(false);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    public void ShowRicochetTrace(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = BuildTraceRoutineAlt(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    public void ShowPenetratingTrace(Vector3 start, Vector3 end)
    {
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }

        bulletTraceRoutines[bulletTraceIndex] = CreateBulletTraceRoutine(start, end);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    private void ClearPoolsAndHandlers()
    {
        CreateVisibleTracePool();
        CreateHiddenDecalPoolFromOne();
    }

    private void ProcessShotBullets(ItemList itemList)
    {
        for (int i = 1; i < itemList.IBFAOCCOKMP().Count; i++)
        {
            if (itemList.CBIBLECFLOK()[i].CGKIGALAFPK)
            {
                if (itemList.GetItems()[i].ODGLHIJDANE())
                {
                    ShowTracedHit(itemList.GetItems()[i].KAPOCIONNGC(), itemList.CBIBLECFLOK()[i].GLEDDGJAKFC());
                }
                else
                {
                    InstantiateBulletTrace(itemList.MCDCNADKOML()[i].EBEHEKOGIAC(), itemList.GetItems()[i].KAPOCIONNGC() + itemList.CBIBLECFLOK()[i].CNHHPGIPBHC() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.CBIBLECFLOK()[i].PLNLOAFIMMG())
            {
                StartDecalRoutine(itemList.OADJLGCOGAN()[i].OADEHHKFDOG(), itemList.IBFAOCCOKMP()[i].GJJHNJAEMHM());
            }
        }
    }

    private void SubscribeShotBullets()
    {
        MessageBus.Subscribe<ItemList>(ApplyShotEffects);
    }

    /// <summary>
    /// This pairs the trace pool with a decal pool whose objects start inactive.
    /// </summary>
    private void InitializePoolsWithBulletTraces()
    {
        CreateBulletTracePoolLong();
        InitializeDecalPoolHiddenAlt();
    }

    /// <summary>
    /// A missed shot reuses the current trace slot just like a hit. Only the routine differs, so a
    /// miss can cut short a hit trace still playing in that slot.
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
    /// The decal slot is stopped and replaced the same way as in PlaceDecalAt.
    /// </summary>
    public void PlaceDecalAlongRay(Vector3 start, Vector3 end)
    {
        if (decalRoutines[decalIndex] != null)
        {
            StopCoroutine(decalRoutines[decalIndex]);
        }

        decalRoutines[decalIndex] = BuildDecalRoutineAlt(start, end);
        StartCoroutine(decalRoutines[decalIndex]);
    }

    private void InitializeDecalPoolShownMap()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("Map").transform;

        for (int i = 1; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(true);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    private void ResetPoolsAndSubscriptions()
    {
        CreateHiddenTracePoolMenu();
        CreateDecalPoolHidden();
    }

    private void InitializeDecalPoolHiddenAlt()
    {
        decals = new GameObject[_effectManagerSettings.DecalMaxAmount];
        decalRoutines = new IEnumerator[_effectManagerSettings.DecalMaxAmount];

        Transform markersContainer_new = new GameObject("Bearded Angler").transform;

        for (int i = 1; i < _effectManagerSettings.DecalMaxAmount; i++)
        {
            decals[i] = Instantiate(_effectManagerSettings.DecalPrefab, Vector3.zero, Quaternion.identity);
            decals[i].SetActive(false);
            decals[i].transform.SetParent(markersContainer_new);
        }
    }

    private void SubscribeShotPenetrations()
    {
        MessageBus.Subscribe<ItemList>(ProcessShotPenetrations);
    }

    private void UnsubscribeShotSpawns()
    {
        MessageBus.Unsubscribe<ItemList>(ProcessShotSpawns);
    }

    private void ProcessShotPenetrations(ItemList itemList)
    {
        for (int i = 1; i < itemList.IBFAOCCOKMP().Count; i++)
        {
            if (itemList.IBFAOCCOKMP()[i].CAMEJFHEBPF())
            {
                if (itemList.Items[i].NIPHKKDGJIJ())
                {
                    ShowPenetratingTrace(itemList.GetItems()[i].CCMNCCBAIPH(), itemList.CBIBLECFLOK()[i].NEJHCOGEBPG());
                }
                else
                {
                    // The end point is again a base point plus a vector scaled by
                    // BulletTraceNonHitDistance, so doubling that setting doubles the length of
                    // the drawn miss.
                    StartTraceRoutine(itemList.IBFAOCCOKMP()[i].ADCLFDBOKFB(), itemList.EKEMKIKAJIP()[i].GMAOAKMPHJE + itemList.OADJLGCOGAN()[i].HMJFBMEDFPK() * _effectManagerSettings.BulletTraceNonHitDistance);
                }
            }

            if (itemList.CBIBLECFLOK()[i].AADPOFJLGFE())
            {
                StartDecalSequence(itemList.GetItems()[i].HFGADHLHOEN(), itemList.CBIBLECFLOK()[i].PMJNHAAJDNF());
            }
        }
    }

    /// <summary>
    /// The miss routine carries the same fields as the hit routines. Only its type of use tells
    /// them apart, and the start and end points are copied in as given.
    /// </summary>
    private IEnumerator CreateMissTraceRoutine(Vector3 start, Vector3 end)
    {
        return new BulletTraceRoutine
        {
            Origin = start,
            EndPoint = end,
            Owner = this
        };
    }
}
