/// <summary>
/// Why money is given in a round; InGameDollarManager.AddDollar pays each one its DollarData reward.
/// </summary>
public enum DollarReason
{
	KillPlayer,
	WinRound,
	LoseRound,
	Plant,
	Defuse,
	FirstRound
}
