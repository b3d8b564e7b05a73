/// <summary>
/// Relation kinds: normal as the zero default, friend, or enemy.
/// </summary>
public enum Relationship
{
	Normal,
	Friend,
	Enemy
}
