// Stand-in for PUN's RoomInfo (RoomDescriptor: a room as listed, base of the project's GameRoom) and
// PhotonPlayer (NetworkPlayerRef). Scrambled names that the scripts call are aliases of the
// readable member beside them.
using System.Linq;
using ExitGames.Client.Photon;

public class RoomDescriptor
{
    protected bool openField = true;   // open
    protected bool visibleField = true;   // visible
    protected bool autoCleanUpField;          // clean up a leaving player's objects
    protected string nameField;        // name
    protected string[] expectedUsersField;      // expected users
    protected byte maxPlayersField;          // max players, 0 for no limit
    protected int masterClientIdField;           // master client's actor number
    public Hashtable customPropertiesField = new Hashtable();   // custom (string-keyed) properties
    int playerCount;

    public RoomDescriptor(string roomName, Hashtable properties)
    {
        InternalCacheProperties(properties);
        nameField = roomName;
    }

    /// <summary>
    /// Caches properties as the server sends them: the byte keys 255 max players, 254 visible,
    /// 253 open, 252 player count, 248 master client and 247 expected users, and every string key
    /// as a custom property (a null value removes it).
    /// </summary>
    protected internal void InternalCacheProperties(Hashtable props)
    {
        if (props == null || props.Count == 0 || customPropertiesField.Equals(props))
        {
            return;
        }
        if (props.ContainsKey((byte)255)) maxPlayersField = (byte)props[(byte)255];
        if (props.ContainsKey((byte)254)) visibleField = (bool)props[(byte)254];
        if (props.ContainsKey((byte)253)) openField = (bool)props[(byte)253];
        if (props.ContainsKey((byte)252)) playerCount = (byte)props[(byte)252];
        if (props.ContainsKey((byte)248)) masterClientIdField = (int)props[(byte)248];
        if (props.ContainsKey((byte)247)) expectedUsersField = (string[])props[(byte)247];
        PhotonViewLookup.Merge(customPropertiesField, PhotonViewLookup.StripToStringKeys(props));
        PhotonViewLookup.StripKeysWithNullValues(customPropertiesField);
    }

    public string Name => nameField;
    public string RoomName => Name;
    public int PlayerCount => playerCount;
    public int CurrentPlayerCount => PlayerCount;
    public int MaxPlayers => maxPlayersField;
    public int MAXPLAYERS => MaxPlayers;
    public int MaxPlayerCount => MaxPlayers;
    public Hashtable CustomProperties => customPropertiesField;
    public Hashtable GetCustomProperties() => CustomProperties;
    public Hashtable GetRoomProperties() => CustomProperties;
    public Hashtable ReadCustomProperties() => CustomProperties;
    public Hashtable GetPlayerProperties() => CustomProperties;

    /// <summary>Rooms are the same room when their names are equal.</summary>
    public override bool Equals(object other)
    {
        RoomDescriptor room = other as RoomDescriptor;
        return room != null && room.nameField == nameField;
    }

    public override int GetHashCode()
    {
        return (nameField ?? "").GetHashCode();
    }
}

public class NetworkPlayerRef
{
    public readonly bool IsLocal;
    public string NickName;
    public readonly Hashtable CustomProperties = new Hashtable();

    internal NetworkPlayerRef(bool isLocal)
    {
        IsLocal = isLocal;
    }

    /// <summary>The actor number in the room; -1 outside rooms.</summary>
    public int ID { get; internal set; } = -1;
    public int ActorNumber => ID;
    public string DisplayName => NickName;
    public bool IsMasterClient => NetworkClient2.networkingPeer.IsMaster(this);

    /// <summary>The player with this actor number in the current room, or null.</summary>
    public static NetworkPlayerRef Find(int id)
    {
        return NetworkClient2.playerList.FirstOrDefault(p => p.ID == id);
    }

    /// <summary>
    /// Merges the string keys into the player's properties (a null value removes a key) unless an
    /// expected value differs from the current one, and sends OnPhotonPlayerPropertiesChanged.
    /// </summary>
    public void SetCustomProperties(Hashtable props, Hashtable expected, bool webForward)
    {
        if (props == null || expected != null && expected.Any(e => !Equals(CustomProperties[e.Key], e.Value)))
        {
            return;
        }
        Hashtable changed = PhotonViewLookup.StripToStringKeys(props);
        PhotonViewLookup.Merge(CustomProperties, changed);
        PhotonViewLookup.StripKeysWithNullValues(CustomProperties);
        NetworkPeer.SendMonoMessage(CallbackEvent.OnPhotonPlayerPropertiesChanged, this, changed);
    }

    public override string ToString()
    {
        return string.Format("#{0:00} '{1}'{2}", ID, NickName, IsMasterClient ? "(master)" : "");
    }
}
