/*
 * Holds one room's state and sends changes to it through
 * NetworkClient2.Peer.OpSetPropertiesOfRoom. The open, visible and max-players setters work the
 * same way: each writes its local field, and sends a one-entry hashtable only when the value
 * changes and NetworkClient2.IsOffline is false. If this room is not NetworkClient2.JoinedRoom, a
 * setter just logs a warning and goes on. Custom properties are reduced to string keys, merged
 * into customPropertiesField and announced through NetworkPeer.BroadcastMonoMessage. The Obsolete
 * Legacy members only forward to the current ones.
 */
using ExitGames.Client.Photon;
using System;
public class GameRoom : RoomDescriptor {
    /// <summary>
    /// Filled by the constructor from options.Names and replaced by SetPropertiesListedSynced.
    /// </summary>
    private string[] propertiesListedInLobby;
    public bool IsOpen {
        get {
            return openField;
        }
        set {
            // The check only logs. The send and the local write below still happen when this is
            // not the joined room.
            if (!Equals(NetworkClient2.JoinedRoom)) {
                UnityEngine.Debug.LogWarning("Can't set open when not in that room.");
            }
            // Sends only a real change and only while IsOffline is false; the local field is set
            // either way.
            if (value != openField && !NetworkClient2.IsOffline) {
                Hashtable hashtable = new Hashtable();
                hashtable.Add((byte)253, value);
                NetworkClient2.Peer.OpSetPropertiesOfRoom(hashtable, null, false);
            }
            openField = value;
        }
    }
    /// <summary>
    /// Each Obsolete Legacy member below only reads or writes its current counterpart and has no
    /// logic of its own.
    /// </summary>
    [Obsolete("Please use PlayerCount (updated case for naming).")]
    public int LegacyPlayerCount {
        get {
            return PlayerCount;
        }
    }
    public bool IsVisible {
        get {
            return visibleField;
        }
        set {
            if (!Equals(NetworkClient2.JoinedRoom)) {
                UnityEngine.Debug.LogWarning("Can't set visible when not in that room.");
            }
            if (value != visibleField && !NetworkClient2.IsOffline) {
                Hashtable hashtable = new Hashtable();
                hashtable.Add((byte)254, value);
                NetworkClient2.Peer.OpSetPropertiesOfRoom(hashtable, null, false);
            }
            visibleField = value;
        }
    }
    [Obsolete("Please use IsVisible (updated case for naming).")]
    public bool LegacyIsVisible {
        get {
            return IsVisible;
        }
        set {
            IsVisible = value;
        }
    }
    public string Name {
        get {
            return nameField;
        }
        internal set {
            nameField = value;
        }
    }
    public string[] ExpectedUsers {
        get {
            return expectedUsersField;
        }
    }
    [Obsolete("Please use ExpectedUsers (updated case for naming).")]
    public string[] LegacyExpectedUsers {
        get {
            return ExpectedUsers;
        }
    }
    public string[] PropertiesListedInLobby {
        get {
            return propertiesListedInLobby;
        }
        private set {
            propertiesListedInLobby = value;
        }
    }
    public int MaxPlayers {
        get {
            return maxPlayersField;
        }
        set {
            if (!Equals(NetworkClient2.JoinedRoom)) {
                UnityEngine.Debug.LogWarning("Can't set MaxPlayers when not in that room.");
            }
            // The value is stored and sent as a byte, so only the upper bound is checked here. For
            // example, 300 becomes 255.
            if (value > 255) {
                UnityEngine.Debug.LogWarning("Can't set Room.MaxPlayers to: " + value + ". Using max value: 255.");
                value = 255;
            }
            // The comparison uses the clamped value. Setting 300 when the field already holds 255
            // sends nothing.
            if (value != maxPlayersField && !NetworkClient2.IsOffline) {
                Hashtable hashtable = new Hashtable();
                hashtable.Add((byte)255, (byte)value);
                NetworkClient2.Peer.OpSetPropertiesOfRoom(hashtable, null, false);
            }
            maxPlayersField = (byte)value;
        }
    }
    [Obsolete("Please use AutoCleanUp (updated case for naming).")]
    public bool LegacyAutoCleanUp {
        get {
            return AutoCleanUp;
        }
    }
    /// <summary>
    /// Index 4 (PlayerCount) comes before index 3 (maxPlayersField), so the text reads current/max.
    /// Example: "Room: 'a' visible,open 3/8 players."
    /// </summary>
    public override string ToString() {
        return string.Format("Room: '{0}' {1},{2} {4}/{3} players.", new object[] {
            nameField,
            visibleField ? "visible" : "hidden",
            openField ? "open" : "closed",
            maxPlayersField,
            PlayerCount
        });
    }
    /// <summary>
    /// Sends the given array under key 247, with the current ExpectedUsers under the same key as
    /// the expected value. No local field is changed here, and there is no IsOffline check.
    /// </summary>
    public void SetPropertiesListedInLobby(string[] newExpectedUsers) {
        Hashtable hashtable = new Hashtable();
        hashtable[(byte)247] = newExpectedUsers;
        Hashtable hashtable2 = new Hashtable();
        hashtable2[(byte)247] = ExpectedUsers;
        NetworkClient2.Peer.OpSetPropertiesOfRoom(hashtable, hashtable2, false);
    }
    public string DescribeRoomFull() {
        return string.Format("Room: '{0}' {1},{2} {4}/{3} players.\ncustomProps: {5}", new object[] {
            nameField,
            visibleField ? "visible" : "hidden",
            openField ? "open" : "closed",
            maxPlayersField,
            PlayerCount,
            PhotonViewLookup.ToStringFull(customPropertiesField)
        });
    }
    /// <summary>
    /// Works the same way as SetPropertiesListedInLobby, but the new value is an empty string
    /// array. The current ExpectedUsers is passed as the expected value.
    /// </summary>
    public void ClearExpectedUsers() {
        Hashtable hashtable = new Hashtable();
        hashtable[(byte)247] = new string[0];
        Hashtable hashtable2 = new Hashtable();
        hashtable2[(byte)247] = ExpectedUsers;
        NetworkClient2.Peer.OpSetPropertiesOfRoom(hashtable, hashtable2, false);
    }
    /// <summary>
    /// There is no setter, and the constructor sets the field to false.
    /// </summary>
    public bool AutoCleanUp {
        get {
            return autoCleanUpField;
        }
    }
    /// <summary>
    /// A null propertiesToSet returns without sending or changing anything. When IsOffline is
    /// set, or no expected values are given, the local properties are merged and listeners called
    /// right away; with expected values while online, neither happens here.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false) {
        if (propertiesToSet == null) {
            return;
        }
        // Both tables are stripped before use, so the merge, the send and the callback all see the
        // stripped versions.
        Hashtable hashtable = PhotonViewLookup.StripToStringKeys(propertiesToSet);
        Hashtable hashtable2 = PhotonViewLookup.StripToStringKeys(expectedValues);
        // Tested after StripToStringKeys runs, so both a null and an empty expectedValues count as
        // unconditional.
        bool flag = hashtable2 == null || hashtable2.Count == 0;
        if (NetworkClient2.IsOffline || flag) {
            // The merge runs first, so StripKeysWithNullValues works on the merged result and not
            // only on the new entries.
            PhotonViewLookup.Merge(customPropertiesField, hashtable);
            PhotonViewLookup.StripKeysWithNullValues(customPropertiesField);
        }
        // When IsOffline is set, nothing is sent and the local merge above is the only change.
        if (!NetworkClient2.IsOffline) {
            // The stripped tables are sent, not the caller's originals. webForward is passed only
            // here.
            NetworkClient2.Peer.OpSetPropertiesOfRoom(hashtable, hashtable2, webForward);
        }
        if (NetworkClient2.IsOffline || flag) {
            // Listeners receive the stripped propertiesToSet. When online with expected values, no
            // callback is raised here.
            CallbackEvent callbackEvent = CallbackEvent.OnPhotonCustomRoomPropertiesChanged;
            object[] obj = new object[] {
                hashtable
            };
            NetworkPeer.BroadcastMonoMessage(callbackEvent, obj);
        }
    }
    /// <summary>
    /// Unlike the setters above, this sends every time under key 250, with no change or IsOffline
    /// check. It then sets PropertiesListedInLobby locally.
    /// </summary>
    public void SetPropertiesListedSynced(string[] propsListedInLobby) {
        Hashtable hashtable = new Hashtable();
        hashtable[(byte)250] = propsListedInLobby;
        NetworkClient2.Peer.OpSetPropertiesOfRoom(hashtable, null, false);
        PropertiesListedInLobby = propsListedInLobby;
    }
    protected internal int MasterClientId {
        get {
            return masterClientIdField;
        }
        set {
            masterClientIdField = value;
        }
    }
    [Obsolete("Please use Name (updated case for naming).")]
    public string LegacyName {
        get {
            return Name;
        }
        internal set {
            Name = value;
        }
    }
    [Obsolete("Please use MasterClientId (updated case for naming).")]
    protected internal int LegacyMasterClientId {
        get {
            return MasterClientId;
        }
        set {
            MasterClientId = value;
        }
    }
    [Obsolete("Please use PropertiesListedInLobby (updated case for naming).")]
    public string[] LegacyPropertiesListedInLobby {
        get {
            return PropertiesListedInLobby;
        }
        private set {
            PropertiesListedInLobby = value;
        }
    }
    /// <summary>
    /// A null options is replaced with a new RoomOptions. The base constructor gets roomName and
    /// null.
    /// </summary>
    internal GameRoom(string roomName, RoomOptions options) : base(roomName, null) {
        if (options == null) {
            options = new RoomOptions();
        }
        // options.IsBroadcasting sets visibility, IsPublishing sets open, and Stage sets the max
        // players.
        visibleField = options.IsBroadcasting;
        openField = options.IsPublishing;
        maxPlayersField = options.Stage;
        autoCleanUpField = false;
        // options.Properties go through InternalCacheProperties rather than SetCustomProperties,
        // so nothing is sent and no callback is raised.
        InternalCacheProperties(options.Properties);
        PropertiesListedInLobby = options.Names;
    }
    /// <summary>
    /// Reads the shared NetworkClient2.playerList rather than any per-instance list, so every
    /// GameRoom returns the same count.
    /// </summary>
    public int PlayerCount {
        get {
            // Zero when playerList is null.
            if (NetworkClient2.playerList != null) {
                return NetworkClient2.playerList.Length;
            }
            return 0;
        }
    }
    [Obsolete("Please use IsOpen (updated case for naming).")]
    public bool LegacyOpen {
        get {
            return IsOpen;
        }
        set {
            IsOpen = value;
        }
    }
    [Obsolete("Please use MaxPlayers (updated case for naming).")]
    public int LegacyMaxPlayers {
        get {
            return MaxPlayers;
        }
        set {
            MaxPlayers = value;
        }
    }
}
