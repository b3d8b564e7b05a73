/// <summary>
/// Values rise in round order from EnterRoom (0) to GameEnd (4). None (also PlayerNotSelected) is
/// the phase before the first one; WarmUp and Restart come after them.
/// </summary>
public enum RoundPhase
{
    EnterRoom,
    RoundStart,
    Playing,
    RoundEnd,
    GameEnd,
    None,
    PlayerNotSelected = None,
    WarmUp,
    Restart
}
