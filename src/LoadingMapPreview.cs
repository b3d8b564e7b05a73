/*
 * Unity-serializable map entry bundling a name, preview sprites and a minimap sprite.
 */
using UnityEngine;

[System.Serializable]
public struct LoadingMapPreview
{
    public string MapName;
    public Sprite[] MapSprites;
    public Sprite MinimapSprite;
}
