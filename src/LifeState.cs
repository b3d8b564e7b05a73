/// <summary>
/// Life states: disabled as the zero default, alive, or dead.
/// </summary>
public enum LifeState
{
	Disabled,
	Alive,
	Dead
}
