/// <summary>
/// Three logging levels, from errors only up to full.
/// </summary>
public enum LogLevel
{
	ErrorsOnly,
	Informational,
	Full,
}
