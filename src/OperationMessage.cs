/// <summary>
/// Data-only carrier for an operation code, its parameters, lobby, mode, key and tags.
/// </summary>
internal class OperationMessage
{
    public MatchmakingMode Target;
    public LobbyIdentity Lobby;
    public ExitGames.Client.Photon.Hashtable Parameters;
    public byte OperationCode;
    public string Key;
    public string[] Tags;
}
