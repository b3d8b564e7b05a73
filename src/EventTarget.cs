/// <summary>
/// Who receives an event: all, others, master client, buffered or server-relayed forms.
/// </summary>
public enum EventTarget
{
	All,
	Others,
	MasterClient,
	AllBuffered,
	OthersBuffered,
	AllViaServer,
	AllBufferedViaServer
}
