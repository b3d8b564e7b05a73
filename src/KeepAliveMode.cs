/// <summary>
/// Two keep-alive choices: none, or ping.
/// </summary>
public enum KeepAliveMode
{
	None,
	Ping,
}
