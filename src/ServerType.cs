/// <summary>
/// Three server roles: master, game and name server.
/// </summary>
public enum ServerType
{
    MasterServer,
    GameServer,
    NameServer
}
