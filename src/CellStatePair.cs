/// <summary>
/// Immutable pairing of a team-side cell with its life state.
/// </summary>
public struct CellStatePair
	{
		public readonly TeamSide Cell;

		public readonly LifeState State;

		public CellStatePair(TeamSide cell, LifeState state)
		{
			Cell = cell;
			State = state;
		}
	}
