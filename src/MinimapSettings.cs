/*
 * Stores minimap marker sprites, colors for local, friendly and enemy players, marker scales and
 * fade clips as a ScriptableObject asset created from the Minimap/Minimap Settings menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Minimap/Minimap Settings")]
public class MinimapSettings : ScriptableObject
{
    public Sprite LocalPlayerSprite;
    public Sprite MiniMapRemoteSprite;
    public Sprite KilledPlayerSprite;
    public Color LocalColor;
    public Color FriendColor;
    public Color EnemyColor;
    public Vector2 LocalPlayerScale;
    public Vector2 RemotePlayerScale;
    public AnimationClip CharacterFadeIn;
    public AnimationClip CharacterFadeOut;
}
