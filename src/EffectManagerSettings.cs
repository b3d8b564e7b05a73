/*
 * Asset holding the prefabs, count limits and timing values for bullet traces and decals.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EffectManagerSettings", menuName = "Critical Strike/Create EffectManagerSettings", order = 2)]
public class EffectManagerSettings : ScriptableObject
{
    [Header("Bullet Trace")]
    public GameObject BulletTracePrefab;
    /// <summary>
    /// Trace and decal settings are plain public fields, so code can change them at runtime.
    /// </summary>
    public int        BulletTraceMaxAmount     = 25;
    public float      BulletTraceFadeTime      = 0.07f;
    public float      BulletTraceNonHitDistance = 100f;

    [Header("Decal")]
    public GameObject DecalPrefab;
    public int        DecalMaxAmount   = 30;
    public float      DecalFadeTime    = 25f;
}
