/// <summary>
/// Room fill choices: Full as the zero default, or One.
/// </summary>
public enum RoomFillMode
{
	Full,
	One
}
