/// <summary>
/// Internal list of room operations: create, join, join random, join or create.
/// </summary>
enum RoomOperation
{
	CreateRoom,
	JoinRoom,
	JoinRandomRoom,
	JoinOrCreateRoom,
}
