/// <summary>
/// Immutable pair of integer X and Y coordinates, fixed at construction.
/// </summary>
public struct TilePosition
{
	public readonly int X;
	public readonly int Y;

	public TilePosition(int x, int y)
	{
		X = x;
		Y = y;
	}
}
