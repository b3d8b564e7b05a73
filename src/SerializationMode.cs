/// <summary>
/// Synchronization modes: off, reliable delta-compressed, unreliable, or unreliable on change.
/// </summary>
public enum SerializationMode
{
	Off,
	ReliableDeltaCompressed,
	Unreliable,
	UnreliableOnChange
}
