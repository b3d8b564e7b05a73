/// <summary>
/// Byte-coded recipient sets: others is 0, all is 1, then master client.
/// </summary>
public enum ReceiverGroup : byte
{
	Others,
	All,
	MasterClient
}
