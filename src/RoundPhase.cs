/// <summary>
/// Values rise in round order from EnterRoom (0) to GameEnd (4).
/// </summary>
public enum RoundPhase
{
    EnterRoom,
    RoundStart,
    Playing,
    RoundEnd,
    GameEnd
}
