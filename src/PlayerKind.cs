/// <summary>
/// Marks a player as local (zero) or remote.
/// </summary>
public enum PlayerKind
{
    LocalPlayer,
    RemotePlayer
}
