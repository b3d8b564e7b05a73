/*
 * Places a pooled decal at a hit point facing along the surface normal, shows it for
 * DecalFadeTime, then hides it and clears its decalRoutines slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class EffectManager : MonoBehaviour {
    IEnumerator CreateDecal(Vector3 pos, Vector3 normal) {
        int bulletDecalindex = decalIndex;
        decalIndex++;
        // Reuses slots round-robin: with DecalMaxAmount 3, successive calls use slots 0, 1, 2, 0.
        if (decalIndex == _effectManagerSettings.DecalMaxAmount)
            decalIndex = 0;


        decals[bulletDecalindex].transform.position = pos;
        decals[bulletDecalindex].transform.rotation = Quaternion.LookRotation(normal);
        decals[bulletDecalindex].SetActive(true);

        yield return new WaitForSeconds(_effectManagerSettings.DecalFadeTime);

        decals[bulletDecalindex].SetActive(false);

        decalRoutines[bulletDecalindex] = null;

    }


}
