/// <summary>
/// Byte-coded lobby kinds valued 0, 2 and 3, leaving 1 unused.
/// </summary>
public enum LobbyType : byte {
	Default,
	SqlLobby = 2,
	AsyncRandomLobby = 3
}
