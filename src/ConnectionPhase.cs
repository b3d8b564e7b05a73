/// <summary>
/// Connection states; ConnectedToMaster is an alias sharing Connected's value, 2.
/// </summary>
public enum ConnectionPhase {
	Disconnected,
	Connecting,
	Connected,
	Disconnecting,
	InitializingApplication,
	ConnectedToMaster = Connected
}
