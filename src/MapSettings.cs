/*
 * Asset pairing a minimap sprite with the world-coordinate bounds the map covers.
 */
using UnityEngine;

/// <summary>
/// Makes the asset creatable from the editor's Create menu, so each map can have its own settings
/// asset.
/// </summary>
[CreateAssetMenu(menuName = "Minimap/Map Settings")]
public class MapSettings : ScriptableObject
{
    public Sprite MinimapSprite;

    [Header("World Borders"), Tooltip("Lowest Z value of the map.")]
    public float LeftWorldBorder;
    [Tooltip("Highest Z value of the map.")]
    public float RightWorldBorder;
    [Tooltip("Lowest X value of the map.")]
    public float UpWorldBorder;
    [Tooltip("Highest X value of the map.")]
    public float DownWorldBorder;
}
