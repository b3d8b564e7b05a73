/*
 * Stores an inspector-edited array of map preview entries as an asset and maps a map name to a
 * sprite. Each lookup scans the array in order and returns from the first entry whose name matches
 * exactly. When no entry matches, it picks a random entry instead, so an unknown name still yields
 * some sprite.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "Loading Preview Sprite List")]
public class LoadingPanelSpriteList : ScriptableObject
{
    [SerializeField]
    private LoadingMapPreview[] LoadingMapPreviews;
    public Sprite GetMapSpriteFrom0Pick0Fallback0Pick0(string mapName)
    {
        for (int index = 0; index < LoadingMapPreviews.Length; index++)
        {
            if (LoadingMapPreviews[index].MapName == mapName)
            {
                // Integer Random.Range excludes its upper bound, so with 3 sprites the index is 0,
                // 1 or 2.
                return LoadingMapPreviews[index].MapSprites[UnityEngine.Random.Range(0, LoadingMapPreviews[index].MapSprites.Length)];
            }
        }
        // For an unmatched name, this picks a random entry and then a random sprite within it.
        var fallbackIndex = UnityEngine.Random.Range(0, LoadingMapPreviews.Length);
        return LoadingMapPreviews[fallbackIndex].MapSprites[UnityEngine.Random.Range(0, LoadingMapPreviews[fallbackIndex].MapSprites.Length)];
    }
    public Sprite GetMinimapSpriteFrom0Fallback0(string mapName)
    {
        for (int index = 0; index < LoadingMapPreviews.Length; index++)
        {
            if (LoadingMapPreviews[index].MapName == mapName)
            {
                // The match uses string ==, which is ordinal and case-sensitive.
                return LoadingMapPreviews[index].MinimapSprite;
            }
        }
        var fallbackIndex = UnityEngine.Random.Range(0, LoadingMapPreviews.Length);
        return LoadingMapPreviews[fallbackIndex].MinimapSprite;
    }
    public Sprite GetMinimapSpriteFrom0Fallback0B(string mapName)
    {
        for (int index = 0; index < LoadingMapPreviews.Length; index++)
        {
            if (LoadingMapPreviews[index].MapName == mapName)
            {
                return LoadingMapPreviews[index].MinimapSprite;
            }
        }
        var fallbackIndex = UnityEngine.Random.Range(0, LoadingMapPreviews.Length);
        return LoadingMapPreviews[fallbackIndex].MinimapSprite;
    }
    public Sprite GetMinimapSpriteFrom0Fallback0C(string mapName)
    {
        for (int index = 0; index < LoadingMapPreviews.Length; index++)
        {
            if (LoadingMapPreviews[index].MapName == mapName)
            {
                return LoadingMapPreviews[index].MinimapSprite;
            }
        }
        var fallbackIndex = UnityEngine.Random.Range(0, LoadingMapPreviews.Length);
        return LoadingMapPreviews[fallbackIndex].MinimapSprite;
    }
}
