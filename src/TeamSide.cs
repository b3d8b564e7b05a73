/// <summary>
/// Team sides with None as the zero default, plus a spectator value.
/// </summary>
public enum TeamSide
{
    None,
    BlueTeam,
    RedTeam,
    Spectator
}
