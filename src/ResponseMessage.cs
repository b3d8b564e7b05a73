/// <summary>
/// Data-only reply carrier; IsSuccess starts true while IsJoined and IsCreated start false.
/// </summary>
internal class ResponseMessage
{
    public ExitGames.Client.Photon.Hashtable Data;
    public LobbyIdentity Lobby;
    public RoomOptions Options;
    public string Message;
    public string[] Names;
    public bool IsJoined;

    public bool IsCreated;

    public bool IsSuccess = true;
}
