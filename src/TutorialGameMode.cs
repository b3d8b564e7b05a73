/*
 * A tutorial game mode asset, creatable from the Unity asset menu, that keeps the base class setup
 * but leaves nearly every round hook empty. Only BeginRound and DisableRoomSpawning act, both
 * through RoomController, and the round-state queries always answer false.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game Mode/Tutorial")]
public class TutorialGameMode : GameModeBase
{
    #region Round Start
    public override void BeginRound()
    {
        // Puts the player on the blue team, passed as its integer value, before announcing the
        // round start as a BindingPair. The base class routes that message type to
        // OnGameStateRequest, which is empty here.
        RoomController.Instance.JoinedTeam((int)TeamSide.BlueTeam);
        MessageBus.Publish(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    public override void DisableRoomSpawning()
    {
        RoomController.Instance.DoSpawn(false);
    }

    protected override void OnRoundEvent(ObjectProvider message)
    {
    }

    protected override void OnPlayerSpawn(TokenNode message)
    {
    }

    protected override void OnPlayerJoin(PayloadNode message)
    {
    }

    protected override void OnTeamChange(RecordRef message)
    {
    }

    protected override void OnGameStateRequest(BindingPair message)
    {
    }
    #endregion
    
    #region Round End
    public override void EndRound()
    {
    }

    protected override void OnPlayerDeath(PositionNode message)
    {
    }

    protected override void OnDamage(ContentRecord message)
    {
    }

    #endregion
    #region Player Launch

    /// <summary>
    /// Fixed at 1 with a setter that discards writes, so the count never grows between rounds.
    /// </summary>
    public override int GameModeCount
    {
        get { return 1; }
        set { }
    }

    public override void SetPlayerTeam(TeamSide team)
    {
    }

    /// <summary>
    /// Both state queries return false unconditionally, so any caller waiting for a round to start
    /// or end never sees either.
    /// </summary>
    public override bool IsRoundOver()
    {
        return false;
    }

    public override bool IsRoundStarted()
    {
        return false;
    }

    #endregion

    public override void StartGame()
    {
        

    }
    
    public override void OnRoundStarted()
    {

    }
    public override void ResetRound()
    {
    }
}
