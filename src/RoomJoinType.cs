/// <summary>
/// Byte-coded join behaviors: default, create if missing, join or rejoin, rejoin only.
/// </summary>
public enum RoomJoinType : byte
{
	Default,
	CreateIfNotExists,
	JoinOrRejoin,
	RejoinOnly
}
