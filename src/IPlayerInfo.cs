/// <summary>
/// Read-only alive, grounded and scoped flags, a settable score, and PlayerName2.
/// </summary>
public interface IPlayerInfo
{
    bool IsAlive { get; }
    bool IsGrounded { get; }
    bool IsScoped { get; }
    int Score { get; set; }
    string PlayerName2 { get; }
}
