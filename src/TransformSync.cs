/// <summary>
/// Transform parts to sync: position, rotation, scale, the first two, or all.
/// </summary>
public enum TransformSync
{
	OnlyPosition,
	OnlyRotation,
	OnlyScale,
	PositionAndRotation,
	All
}
