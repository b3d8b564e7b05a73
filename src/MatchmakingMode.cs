/// <summary>
/// Byte-coded room matching strategies: fill room, serial or random.
/// </summary>
public enum MatchmakingMode : byte
{
	FillRoom,
	SerialMatching,
	RandomMatching
}
