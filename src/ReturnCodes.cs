/// <summary>
/// Internal class to store the operation return codes for the Photon Client and Server.
/// </summary>
public class ReturnCodes
{
    /// <summary>(0) is always "OK", anything else an error or specific situation.</summary>
    public const int Ok = 0;
    /// <summary>(-3) Operation can't be executed yet (e.g. OpJoin can be called only while in state 'Joined')</summary>
    public const int OperationDenied = -3;
    /// <summary>
    /// (-2) The operation you called is not implemented on the server (application) you connect to. Make sure you run the fitting applications server.
    /// </summary>
    [System.Obsolete("Use InvalidOperation.")]
    public const int LegacyInvalidOperation = -2;
    /// <summary>
    /// Same value as the obsolete LegacyInvalidOperation, so a result of -2 matches both names.
    /// </summary>
    public const int InvalidOperation = -2;
    /// <summary>
    /// (-1) Something went wrong in the server. Try to locate the problem in your code. Check the code you used to create a room and any OpJoin params. Debug your logic.
    /// </summary>
    public const int InternalError = -1;
    /// <summary>
    /// From here codes count down from 32767; 32759, 32754 and 32743 are skipped and belong to no
    /// constant in this class.
    /// </summary>
    public const int NoMatchFound = 32767;
    public const int GameFull = 32766;
    public const int GameClosed = 32765;
    public const int GameNotActive = 32764;
    /// <summary>
    /// Still defined so 32763 stays taken; using it compiles with an obsolete-use warning.
    /// </summary>
    [System.Obsolete("No longer used, cause random matchmaking is no longer a process.")]
    public const int RandomMatchUnused = 32763;
    /// <summary>
    /// (32762) Game does not exist. Operation fails if the game no longer exists server-side.
    /// </summary>
    public const int GameNotFound = 32762;
    public const int PluginMissing = 32761;
    public const int PluginFailed = 32760;
    /// <summary>(32758) The server can't allocate the game: Out of capacity (users, CCU)</summary>
    public const int UserLimitReached = 32758;
    public const int ServerLimitReached = 32757;
    public const int MaxPeersReached = 32756;
    public const int CapacityExceeded = 32755;
    /// <summary>
    /// AuthenticationFailed through TokenInvalid form an unbroken run from 32753 down to 32746.
    /// </summary>
    public const int AuthenticationFailed = 32753;
    public const int AuthenticationTimeout = 32752;
    public const int AuthenticationDenied = 32751;
    public const int CustomAuthFailed = 32750;
    public const int CustomAuthInvalid = 32749;
    public const int IdentityMismatch = 32748;
    public const int TokenExpired = 32747;
    public const int TokenInvalid = 32746;
    /// <summary>
    /// The service codes continue that run at 32745 and 32744.
    /// </summary>
    public const int ServiceUnavailable = 32745;
    public const int ServiceOverloaded = 32744;
    /// <summary>
    /// The region codes resume after the unassigned 32743.
    /// </summary>
    public const int RegionUnavailable = 32742;
    public const int RegionInvalid = 32741;
}
/// <summary>
/// Holds the top three byte values, 0xFF, 0xFE and 0xFD (255, 254, 253); the same bytes are
/// Authenticate, JoinLobby and LeaveLobby in OperationCodes, so a raw byte alone does not tell
/// which class it came from.
/// </summary>
public class ReservedCodes
{
    /// <summary>
    /// A byte cannot exceed 0xFF, so no code above MaxCode can exist.
    /// </summary>
    public const byte MaxCode = 0xFF;

    public const byte NextCode =  0xFE;

    public const byte PreviousCode = 0xFD;
}
/// <summary>
/// Codes run down by one from 255 to 247, written partly in hex: 0xFE is 254, 0xFD 253, 0xFC 252
/// and 0xF7 247.
/// </summary>
public class OperationCodes
{
    public const byte Authenticate = 255;

    public const byte JoinLobby = 0xFE;

    public const byte LeaveLobby = 0xFD;

    public const byte CreateGame = 0xFC;

    public const byte JoinGame = 251;

    public const byte JoinRandomGame = 250;

    public const byte LeaveGame = 249;

    public const byte RaiseEvent = 248;

    public const byte SetProperties = 0xF7;
}
/// <summary>
/// Class for constants. Contains all event codes.
/// </summary>
public class EventCodes2
{
    /// <summary>
    /// GameList to LobbyStats cover 230 down to 224 with 225 unused; 0xE5 through 0xE3 are 229 to
    /// 227.
    /// </summary>
    public const byte GameList = 230;

    public const byte GameListUpdate = 0xE5;

    public const byte QueueState = 0xE4;

    public const byte Match = 0xE3;

    public const byte AppStats = 226;

    /// <summary>
    /// 0xE0 is 224, which closes the run after the skipped 225.
    /// </summary>
    public const byte LobbyStats = 0xE0;

    /// <summary>
    /// (210) Advanced routing event, sent via TCP, for the traffic reduction in virtual rooms
    /// </summary>
    [System.Obsolete("TCP routing was removed after becoming obsolete.")]
    public const byte TcpRoute = 210;

    /// <summary>
    /// Encryption, Initialization and Join take 255, 254 and 253, the same bytes as the three
    /// ReservedCodes values.
    /// </summary>
    public const byte Encryption = 255;

    public const byte Initialization = 254;

    public const byte Join = 253;

    /// <summary>
    /// 0xFD is 253, equal to Join; C# forbids two case labels with the same constant in one switch,
    /// so only one of the pair can appear there.
    /// </summary>
    [System.Obsolete("Use PropertiesChanged now.")]
    public const byte PropertiesChangedOld = 0xFD;

    public const byte Leave = 251;

    /// <summary>
    /// Ping is 250, the same byte as JoinRandomGame in OperationCodes.
    /// </summary>
    public const byte Ping = 250;

    /// <summary>
    /// 223 sits just below the 230-to-224 run above.
    /// </summary>
    public const byte Pong = 223;
}
/// <summary>
/// Several names share a byte: OldNickname and Nickname are 233, Remove and Sync 223, Latency and
/// Ping 245, Count and Limit 239, Start and Begin 1; a value read back cannot tell such names
/// apart.
/// </summary>
public class ParameterCodes
{
    public const byte RoomCount = 237;

    public const byte ActorList = 236;

    public const byte ActorNumber = 235;

    public const byte ActorProperties = 234;

    [System.Obsolete("Use: IsInactive")]
    public const byte OldNickname = 233;

    /// <summary>
    /// 0xE9 is 233, the value of the obsolete OldNickname, so both names give one parameter key.
    /// </summary>
    public const byte Nickname =  0xE9;

    public const byte Position = 0xE8;

    public const byte TargetActors = 231;

    /// <summary>
    /// 0xE6 and 0xE5 are 230 and 229, continuing the run down from 237; 226 is skipped after Join
    /// at 227.
    /// </summary>
    public const byte Broadcast = 0xE6;

    public const byte Cache = 0xE5;

    public const byte Group =  228;

    public const byte Join = 227;

    public const byte Removed = 225;

    public const byte Add = 224;

    public const byte Remove = 0xDF;

    /// <summary>
    /// 0xDF is 223, the same byte as Remove.
    /// </summary>
    public const byte Sync = 0xDF;

    /// <summary>
    /// 0xDE, 0xDD and 0xDC are 222, 221 and 220.
    /// </summary>
    public const byte PlayerTtl = 0xDE;

    public const byte RoomTtl = 0xDD;

    public const byte Expected = 0xDC;

    [System.Obsolete("TCP routing was removed after becoming obsolete.")]
    public const byte TcpRouting = 210;

    [System.Obsolete("TCP routing was removed after becoming obsolete.")]
    public const byte AppVersion = 209;

    [System.Obsolete("TCP routing was removed after becoming obsolete.")]
    public const byte Region = 208;

    /// <summary>
    /// A second run starts at 255 and is written out of order: Key 255, Version 254, Secret 253,
    /// Target 252, Token 251, Data 250, Properties 249, Lobby 248, GameId 247, SessionId 246.
    /// </summary>
    public const byte Key = 255;

    public const byte Data = 250;

    public const byte Target = 0xFC;

    public const byte Version = 0xFE;

    public const byte Properties = 0xF9;

    /// <summary>
    /// 0xF5 is 245, shared with Ping below, so Latency and Ping name the same key.
    /// </summary>
    public const byte Latency = 0xF5;

    public const byte Ping = 0xF5;

    public const byte Timestamp = 244;

    public const byte Lobby = 0xF8;

    public const byte Token = 251;

    public const byte Secret = 253;

    public const byte SessionId = 246;

    public const byte GameId = 0xF7;

    /// <summary>
    /// MaxPlayers 241 down to Offset 238: 0xF0 is 240, Count 0xEF and Limit are both 239, and 0xEE
    /// is 238.
    /// </summary>
    public const byte MaxPlayers = 241;

    public const byte Bans = 0xF0;

    public const byte Count = 0xEF;

    public const byte Limit = 239;

    public const byte Offset = 0xEE;

    /// <summary>
    /// 218 down to 214 in mixed hex and decimal: 0xD9 is 217, 0xD8 216, 0xD6 214.
    /// </summary>
    public const byte Cursor = 218;

    public const byte Page = 0xD9;

    public const byte Filter = 0xD8;

    public const byte Sort = 215;

    public const byte Search = 0xD6;

    public const byte Unused = 203;

    /// <summary>
    /// Start and Begin are both 1 and Stop is 2, far below every other code here, which all sit at
    /// 191 or above.
    /// </summary>
    public const byte Start = 0x01;

    public const byte Begin = 0x01;

    public const byte Stop = 0x02;

    /// <summary>
    /// 0xD5 is 213; Finish, Kind and Flags continue the run down to 211.
    /// </summary>
    public const byte Finish = 0xD5;

    public const byte Kind = 212;

    public const byte Flags = 211;

    /// <summary>
    /// 0xD2 is 210; Reason, Status and Retry take 210, 209 and 208, the values of the obsolete
    /// TcpRouting, AppVersion and Region.
    /// </summary>
    public const byte Reason = 0xD2;

    public const byte Status = 209;

    public const byte Retry = 208;

    public const byte Delay = 207;

    public const byte Interval = 206;

    /// <summary>
    /// 0xCD and 0xCC are 205 and 204; 203 is Unused above, then Counter 202.
    /// </summary>
    public const byte Mode = 0xCD;

    public const byte Options = 0xCC;

    public const byte Counter = 202;

    public const byte Weight = 201;

    /// <summary>
    /// 0xC8 is 200; 196 to 199 are skipped before Score 195, and 0xC2 to 0xC0 are 194 to 192.
    /// </summary>
    public const byte Rank = 0xC8;

    public const byte Score = 195;

    public const byte Level = 0xC2;

    public const byte Xp = 0xC1;

    public const byte Coins = 0xC0;

    public const byte Gold = 191;
}
/// <summary>
/// Codes run 231 down to 225, Handshake 255 down to Forward 248 with 249 unused, and Probe 222 down
/// to Flush 217; Hello and Goodbye match NextCode and PreviousCode in ReservedCodes.
/// </summary>
public class InternalCodes
{
    /// <summary>
    /// Using this compiles with an obsolete-use warning.
    /// </summary>
    [System.Obsolete("Exchanging encrpytion keys is done internally in the lib now. Don't expect this operation-result.")]
    public const byte LegacyKeyExchange = 250;

    [System.Obsolete]
    public const byte Handshake = 255;

    public const byte Gossip = 231;

    public const byte Heartbeat = 230;

    public const byte Snapshot = 229;

    public const byte Checkpoint = 228;

    public const byte Resync = 227;

    public const byte Rebalance = 226;

    public const byte Migrate = 225;

    public const byte Hello = 254;

    public const byte Goodbye = 253;

    /// <summary>
    /// 0xFC is 252; 0xDC below is 220.
    /// </summary>
    public const byte Notify = 0xFC;

    public const byte Relay = 251;

    public const byte Forward = 248;

    public const byte Probe = 222;

    public const byte Acknowledge = 221;

    public const byte Retransmit = 0xDC;

    public const byte Throttle = 219;

    public const byte Batch = 218;

    public const byte Flush = 217;

    /// <summary>
    /// Every member is a constant, so an instance carries no state.
    /// </summary>
    public InternalCodes()
    { }
}
/// <summary>
/// Many Get, Read, Set, Write, Store, Apply and Push methods and properties here alias the six
/// private flags and the public Stage, Keys, Names and Properties; a value written through one
/// alias is read back through all of them.
/// </summary>
public class RoomOptions
{
    public byte Stage;

    public int Sequence;

    public int Timeout;

    public ExitGames.Client.Photon.Hashtable Properties;

    public string[] Keys;

    /// <summary>
    /// No member of RoomOptions assigns it, so within this class it keeps its default of false.
    /// </summary>
    private bool isConnected;

    [System.Obsolete("Use property with uppercase naming instead.")]
    public bool IsLinked { get { return isConnected; } }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetNameList(string[] value)
    {
        // Stores the caller's array reference without copying; passing null replaces the empty
        // array Names starts with, and readers then get null.
        Names = value;
    }

    /// <summary>
    /// Starts false; IsShown, IsVisible and the many visibility readers and writers all use this
    /// one field.
    /// </summary>
    private bool isVisible;

    [System.Obsolete("Use property with uppercase naming instead.")]
    public byte CurrentStage { get { return Stage; } set { Stage = value; } }

    [System.Obsolete("Use property with uppercase naming instead.")]
    public bool IsVisible { get { return isVisible; } set { isVisible = value; } }

    /// <summary>
    /// Starts false, so a new instance reports closed until IsOpen or SetOpenFlag sets it.
    /// </summary>
    private bool isOpen;

    public bool IsOpen { get { return isOpen; } set { isOpen = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetVisibleFlag(bool value)
    {
        isVisible = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetConnectedFlag()
    {
        return isConnected;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetVisibleFlag()
    {
        return isVisible;
    }

    [System.Obsolete("Use property with uppercase naming instead.")]
    public bool IsPersistent { get { return isPersistent; } set { isPersistent = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public void ApplyNames(string[] value)
    {
        Names = value;
    }

    public bool IsConnected { get { return isConnected; } }

    [System.Runtime.CompilerServices.SpecialName]
    public string[] GetNameArray()
    {
        return Names;
    }

    [System.Obsolete("Use property with uppercase naming instead.")]
    public ExitGames.Client.Photon.Hashtable CustomProperties { get { return Properties; } set { Properties = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetPersistentFlag()
    {
        return isPersistent;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadVisibleFlag()
    {
        return isVisible;
    }

    [System.Obsolete("Use property with uppercase naming instead.")]
    public string[] PropertyKeys { get { return Keys; } set { Keys = value; } }

    public bool IsBroadcasting { get { return isBroadcasting; } set { isBroadcasting = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public void WriteVisibleFlag(bool value)
    {
        isVisible = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadConnectedFlag()
    {
        return isConnected;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void WriteBroadcastFlag(bool value)
    {
        isBroadcasting = value;
    }

    [System.Obsolete("Use property with uppercase naming instead.")]
    public string[] NameList { get { return Names; } set { Names = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadPersistentFlag()
    {
        return isPersistent;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadPublishFlag()
    {
        return isPublishing;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void StoreNames(string[] value)
    {
        Names = value;
    }

    public bool IsPermanent { get { return isPersistent; } set { isPersistent = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadVisibleState()
    {
        return isVisible;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void StoreBroadcastFlag(bool value)
    {
        isBroadcasting = value;
    }

    /// <summary>
    /// Keys has no initializer, so this returns null until a setter stores an array, unlike Names.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public string[] GetKeyArray()
    {
        return Keys;
    }

    [System.Obsolete("Use property with uppercase naming instead.")]
    public bool IsBroadcast { get { return isBroadcasting; } set { isBroadcasting = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public byte GetStage()
    {
        return Stage;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetVisibleState()
    {
        return isVisible;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetBroadcastFlag()
    {
        return isBroadcasting;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetOpenFlag()
    {
        return isOpen;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetKeyArray(string[] value)
    {
        Keys = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPublishFlag(bool value)
    {
        isPublishing = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AssignKeyArray(string[] value)
    {
        Keys = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadBroadcastFlag()
    {
        return isBroadcasting;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void WritePublishFlag(bool value)
    {
        isPublishing = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string[] ReadNameArray()
    {
        return Names;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void StorePublishFlag(bool value)
    {
        isPublishing = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadConnectedState()
    {
        return isConnected;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadBroadcastState()
    {
        return isBroadcasting;
    }

    /// <summary>
    /// Starts as an empty array, so the name readers return a non-null array until a caller stores
    /// null.
    /// </summary>
    public string[] Names = new string[0];

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadPersistentState()
    {
        return isPersistent;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string[] ReadKeyArray()
    {
        return Keys;
    }

    /// <summary>
    /// Broadcasting and publishing start true, unlike visibility and open state, which start false.
    /// </summary>
    private bool isBroadcasting = true;

    private bool isPublishing = true;

    /// <summary>
    /// The start value is read from NetworkClient2.DefaultPersistent as each instance is created,
    /// before the constructor body runs.
    /// </summary>
    private bool isPersistent = NetworkClient2.DefaultPersistent;

    /// <summary>
    /// Empty body: every starting value comes from the field initializers.
    /// </summary>
    public RoomOptions()
    { }

    public bool IsShown { get { return isVisible; } set { isVisible = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadVisibleValue()
    {
        return isVisible;
    }

    public bool IsPublishing { get { return isPublishing; } set { isPublishing = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadBroadcastValue()
    {
        return isBroadcasting;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadVisibleOption()
    {
        return isVisible;
    }

    /// <summary>
    /// Returns the table reference itself; Properties has no initializer, so this is null until
    /// assigned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ExitGames.Client.Photon.Hashtable GetPropertyTable()
    {
        return Properties;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadConnectedOption()
    {
        return isConnected;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void ApplyPublishFlag(bool value)
    {
        isPublishing = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void ApplyKeyArray(string[] value)
    {
        Keys = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void ApplyPersistentFlag(bool value)
    {
        isPersistent = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void ApplyBroadcastFlag(bool value)
    {
        isBroadcasting = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadConnectedAlt()
    {
        return isConnected;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void PushBroadcastFlag(bool value)
    {
        isBroadcasting = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool ReadVisibleAlt()
    {
        return isVisible;
    }

    [System.Obsolete("Use property with uppercase naming instead.")]
    public bool IsPublished { get { return isPublishing; } set { isPublishing = value; } }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetOpenFlag(bool value)
    {
        isOpen = value;
    }
}
/// <summary>
/// Each of the six methods copies all seven fields from the static Shared instance, so they have
/// the same effect.
/// </summary>
public class SessionSnapshot
{
    public CacheOperation Session;

    public byte Flags;

    public int[] Ids;

    public ReceiverGroup Origin;

    public byte Tier;

    public bool IsSilent;

    public bool IsLocal;

    public void CopyFromShared()
    {
        Session = SessionSnapshot.Shared.Session;
        Flags = SessionSnapshot.Shared.Flags;
        // Ids is copied by reference, so both objects then hold one array and changes to its
        // elements show in both.
        Ids = SessionSnapshot.Shared.Ids;
        Origin = SessionSnapshot.Shared.Origin;
        Tier = SessionSnapshot.Shared.Tier;
        IsSilent = SessionSnapshot.Shared.IsSilent;
        IsLocal = SessionSnapshot.Shared.IsLocal;
    }

    /// <summary>
    /// static readonly fixes only the reference; its public fields can still be assigned, and
    /// whatever they hold is what the FromShared methods copy. Left untouched, each holds its
    /// type's default value.
    /// </summary>
    public static readonly SessionSnapshot Shared = new SessionSnapshot();

    public void ResetFromShared()
    {
        // Same seven assignments as CopyFromShared; called on Shared itself it changes nothing.
        Session = SessionSnapshot.Shared.Session;
        Flags = SessionSnapshot.Shared.Flags;
        Ids = SessionSnapshot.Shared.Ids;
        Origin = SessionSnapshot.Shared.Origin;
        Tier = SessionSnapshot.Shared.Tier;
        IsSilent = SessionSnapshot.Shared.IsSilent;
        IsLocal = SessionSnapshot.Shared.IsLocal;
    }

    public void LoadFromShared()
    {
        // Same copy as CopyFromShared.
        Session = SessionSnapshot.Shared.Session;
        Flags = SessionSnapshot.Shared.Flags;
        Ids = SessionSnapshot.Shared.Ids;
        Origin = SessionSnapshot.Shared.Origin;
        Tier = SessionSnapshot.Shared.Tier;
        IsSilent = SessionSnapshot.Shared.IsSilent;
        IsLocal = SessionSnapshot.Shared.IsLocal;
    }

    public void SyncFromShared()
    {
        // Same copy as CopyFromShared.
        Session = SessionSnapshot.Shared.Session;
        Flags = SessionSnapshot.Shared.Flags;
        Ids = SessionSnapshot.Shared.Ids;
        Origin = SessionSnapshot.Shared.Origin;
        Tier = SessionSnapshot.Shared.Tier;
        IsSilent = SessionSnapshot.Shared.IsSilent;
        IsLocal = SessionSnapshot.Shared.IsLocal;
    }

    public void RestoreFromShared()
    {
        // Same copy as CopyFromShared.
        Session = SessionSnapshot.Shared.Session;
        Flags = SessionSnapshot.Shared.Flags;
        Ids = SessionSnapshot.Shared.Ids;
        Origin = SessionSnapshot.Shared.Origin;
        Tier = SessionSnapshot.Shared.Tier;
        IsSilent = SessionSnapshot.Shared.IsSilent;
        IsLocal = SessionSnapshot.Shared.IsLocal;
    }

    public void RefreshFromShared()
    {
        // Same copy as CopyFromShared.
        Session = SessionSnapshot.Shared.Session;
        Flags = SessionSnapshot.Shared.Flags;
        Ids = SessionSnapshot.Shared.Ids;
        Origin = SessionSnapshot.Shared.Origin;
        Tier = SessionSnapshot.Shared.Tier;
        IsSilent = SessionSnapshot.Shared.IsSilent;
        IsLocal = SessionSnapshot.Shared.IsLocal;
    }
}
