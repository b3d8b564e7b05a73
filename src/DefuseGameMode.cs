/*
 * Runs a two-team bomb round mode as a ScriptableObject asset. InitializeMode and DeinitializeMode
 * add and remove message-bus handlers for the plant, defuse and explode messages.
 * DisableRoomSpawning opens each round: on the master it picks a red bomb holder, and it clears
 * the plant flag and the round winner. After that, kill and damage handlers, defuse and explosion
 * end the round through GameNetworkManager.EndRound, guarded by _roundWinner so only the first
 * outcome counts. SetPlayerTeam records the winner. EndRound cleans up and later runs AfterReset,
 * and ResetRound chooses between the next round and game end. Besides _roundWinner, the methods
 * share the holder id and the plant flag kept in PlayerPrefsStore.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// A game mode with two teams
// The round restarts when one of the team is wiped out
// Every round, a random team member would hold the bomb
[CreateAssetMenu(menuName = "Game Mode/Defuse Game Mode")]
public class DefuseGameMode : GameModeBase
{

    /// <summary>
    /// Layout: [0] is the bomb holder's actor id, and [1] to [3] are the x, y, z of the bomb. The
    /// position slots are written only once IsBombPlanted is set.
    /// </summary>
    private float[] _defuseInfo = new float[4];

    /// <summary>
    /// Seconds EndRound waits before AfterReset hides characters and clears the bomb.
    /// </summary>
    [Space]
    [SerializeField] private float _delayForCharacterHide;
    /// <summary>
    /// Compared with _currentRound, so the game ends once the two teams' summed round wins reach
    /// this count.
    /// </summary>
    [SerializeField] private int _numberOfRounds;
    /// <summary>
    /// OnPlayerJoin acts only when the count equals this value exactly, while BeginRound starts a
    /// round at this value or above.
    /// </summary>
    [SerializeField] private int _roundStartPlayers;
    /// <summary>
    /// The time settings here and below are only exposed through the read-only properties, not used
    /// inside this class.
    /// </summary>
    [SerializeField] private int _bombExplosionTime;
    [SerializeField] private int _bombDefuseTime;
    [SerializeField] private int _bombPlantTime;
    [Space]
    [SerializeField] private GameObject _bombWorldPrefab;
    /// <summary>
    /// Instantiated at the holder's position and rotation by DropBombBackpack.
    /// </summary>
    [SerializeField] private GameObject _bombBackpackPrefab;
    /// <summary>
    /// Offset added to the planter's camera position to get the planted bomb's position.
    /// </summary>
    [SerializeField] private Vector3 _bombSpawnPoint;

    /// <summary>
    /// Scratch reference, only meaningful during a single OnTeamChange call.
    /// </summary>
    PlayerNetwork _tempPlayer;
    /// <summary>
    /// Set on plant; destroyed by EndRound and OnPlayerJoin; read by OnPlayerDeath for the bomb
    /// position.
    /// </summary>
    GameObject _plantedBombReference;
    /// <summary>
    /// Only one dropped backpack is tracked; DropBombBackpack destroys the previous one before
    /// spawning another.
    /// </summary>
    GameObject _throwedBackpackReference;
    /// <summary>
    /// None means the round is still open; the defuse, explode and wipe handlers check it so a
    /// decided round is not ended again.
    /// </summary>
    TeamSide _roundWinner;

    public int BombExplosionTime
    {
        get
        {
            return _bombExplosionTime;
        }
    }

    public int BombDefuseTime
    {
        get
        {
            return _bombDefuseTime;
        }
    }

    public int BombPlantTime
    {
        get
        {
            return _bombPlantTime;
        }
    }

    public override int GameModeCount
    {
        get
        {
            return PlayerPrefsStore.DefuseGameModeCount;
        }

        set
        {
            PlayerPrefsStore.DefuseGameModeCount = value;
        }
    }

    /// <summary>
    /// Derived, not stored: the sum of both teams' round scores, e.g. scores 3 and 2 give 5.
    /// </summary>
    int _currentRound
    {
        get
        {
            return PlayerStatManager.Instance.GetTeamRoundScore(1) + PlayerStatManager.Instance.GetTeamRoundScore(2);
        }
    }

    public override void InitializeMode()
    {
        base.InitializeMode();
        // Each subscription here must have a matching Unsubscribe in DeinitializeMode, or the
        // handler stays registered after the mode is torn down.
        MessageBus.Subscribe<IdentifierHolder>(HandleBombPlanted);
        MessageBus.Subscribe<ObjectFactory>(HandleObjectFactory);
        MessageBus.Subscribe<InstanceFactory>(HandleInstanceFactory);
        MessageBus.Subscribe<HandleHolder>(HandleBombDefused);
        MessageBus.Subscribe<ConfigStore>(HandleConfigStore);
        MessageBus.Subscribe<ServiceLocator>(HandleServiceLocator);
        MessageBus.Subscribe<ResourceIndex>(HandleBombExploded);
    }

    public override void DeinitializeMode()
    {
        base.DeinitializeMode();
        MessageBus.Unsubscribe<IdentifierHolder>(HandleBombPlanted);
        MessageBus.Unsubscribe<ObjectFactory>(HandleObjectFactory);
        MessageBus.Unsubscribe<InstanceFactory>(HandleInstanceFactory);
        MessageBus.Unsubscribe<HandleHolder>(HandleBombDefused);
        MessageBus.Unsubscribe<ConfigStore>(HandleConfigStore);
        MessageBus.Unsubscribe<ServiceLocator>(HandleServiceLocator);
        MessageBus.Unsubscribe<ResourceIndex>(HandleBombExploded);
    }

    /// <summary>
    /// Hides the buy button after BuyButtonTime only for the local player, then sets the bomb on
    /// the changed player's model from the shared holder id.
    /// </summary>
    protected override void OnTeamChange(RecordRef message)
    {
        if (message.Id.Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.StartCoroutine(RoomController.Instance.HideBuyButton(BuyButtonTime));

            RoomController.Instance.ActivateHUD();
        }

        _tempPlayer = GameNetworkManager.Instance.FindPlayerByActorID(message.Id.Value);
        // Actor of new player is bomb holder
        if (_tempPlayer.PlayerId == PlayerPrefsStore.BombHolderId)
        {
            // If new player is yourself
            if (GameNetworkManager.Instance.LocalActorId == PlayerPrefsStore.BombHolderId)
            {
                // Give bomb to yourself
                Inventory.Instance.InitializeBomb();
                RoomController.Instance.DefuseUI.ShowHaveBombText(5f);
            }
            else
            {
                // If it is not you, only update UI. Because your character is already holding a bomb
                _tempPlayer.ChangeBombActivation(true);
            }
        }
        else
        {
            _tempPlayer.ChangeBombActivation(false);
        }
    }

    /// <summary>
    /// Awards the first-round bonus only while neither team has a round win, because _currentRound
    /// is 0 then.
    /// </summary>
    public override void DisableRoomSpawning()
    {
        RoomController.Instance.RoomHud.ChangeUIActivation(true);

        if (_currentRound == 0)
            InGameDollarManager.Instance.AddDollar(DollarReason.FirstRound);

        // The plant flag and winner are cleared before choosing a holder, so the new round's
        // checks start with no plant and no winner.
        PlayerPrefsStore.IsBombPlanted = false;
        _roundWinner = TeamSide.None;
        SelectRandomBombHolder();
        RoomController.Instance.DefuseUI.UpdateImage_Time_BombIcon(false);

        // Only players on team 1 or 2 are spawned; anyone on another team value stays unspawned.
        if (RoomController.Instance.ourTeam == 1 || RoomController.Instance.ourTeam == 2)
            RoomController.Instance.DoSpawn(true);

        RoomController.Instance.RoomHud.TeamPlayerIndicator.SetUI(true);
    }

    public override void StartGame()
    {
    }

    void HandleObjectFactory(ObjectFactory message)
    {
    }

    void HandleInstanceFactory(InstanceFactory message)
    {
    }

    void HandleConfigStore(ConfigStore message)
    {
    }

    void HandleServiceLocator(ServiceLocator message)
    {
    }

    /// <summary>
    /// Destroys the tracked backpack plus every object tagged C4Box, so untracked backpack copies
    /// are removed too.
    /// </summary>
    void DestroyAllBackpacks()
    {
        if (_throwedBackpackReference != null)
            Destroy(_throwedBackpackReference);

        GameObject[] backpacks = GameObject.FindGameObjectsWithTag("C4Box");
        foreach (GameObject t in backpacks)
        {
            Destroy(t);
        }
    }

    public override void EndRound()
    {
        RoomController.Instance.RoomHud.ChangeUIActivation(false);
        // The report is made with an empty string before any cleanup.
        ReportRoundEnd(string.Empty);

        if (_plantedBombReference != null)
            Destroy(_plantedBombReference);

        // Time out
        if (_roundWinner == TeamSide.None && !PlayerPrefsStore.IsBombPlanted)
        {
            // A time-out with no winner and no plant counts as a blue win. If the bomb was
            // planted, no team is credited here.
            SetPlayerTeam(TeamSide.BlueTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();

        // The bound is inclusive, so buttons 0 through 12, thirteen in all, are turned off.
        for (int i = 0; i <= 12; i++)
        {
            RoomController.Instance.RoomHud.ActivateButtons(i, false);
        }

        RoomController.Instance.RoomHud.TeamPlayerIndicator.SetUI(false);
        DelayedActionRunner.DelayAction(InGameController.Instance, AfterReset, _delayForCharacterHide);
    }

    /// <summary>
    /// The plant flag is set first, so a later red-team wipe does not end the round while the bomb
    /// is down.
    /// </summary>
    void HandleBombPlanted(IdentifierHolder message)
    {
        PlayerPrefsStore.IsBombPlanted = true;
        // The planter is looked up before the branch because both cases use its camera position
        // below.
        var planter = GameNetworkManager.Instance.FindPlayerByActorID(message.Identifier.Value);
        // Plant request was from you
        if (message.Identifier.Value == GameNetworkManager.Instance.LocalActorId)
        {
            // Only the local planter's inventory loses the bomb. Other clients just hide it on the
            // planter's model.
            Inventory.Instance.RemoveBomb();
            Inventory.Instance.SwitchWeaponTo(WeaponSlot.Primary);
        }
        else
        {
            // Not from you, change that players model for yourself
            planter.ChangeBombActivation(false);
        }
        // No matter who planted, place the bomb at that position
        SpawnPlantedBombAtPoint(planter.PlayerCameraTransform.position + _bombSpawnPoint);

        // Plant money goes to the whole red team, whoever planted.
        InGameDollarManager.Instance.AddDollar(DollarReason.Plant, TeamSide.RedTeam);
    }

    void HandleBombDefused(HandleHolder message)
    {
        // Skipped once a winner is recorded, so a defuse after the round is decided gives no win
        // or defuse money.
        if (_roundWinner == TeamSide.None)
        {
            GameNetworkManager.Instance.EndRound(TeamSide.BlueTeam);
            InGameDollarManager.Instance.AddDollar(DollarReason.Defuse, TeamSide.BlueTeam);
        }
    }

    void HandleBombExploded(ResourceIndex message)
    {
        if (_roundWinner == TeamSide.None)
        {
            GameNetworkManager.Instance.EndRound(TeamSide.RedTeam);
        }
    }

    /// <summary>
    /// This and the next two are static callbacks so DelayedActionRunner can run them after a
    /// delay.
    /// </summary>
    static void PublishGameEnd()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.GameEnd));
    }

    static void PublishRoundStart()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    static void GoToEndGame()
    {
        RoomController.Instance.ScoreboardPanel.HideGameEndPanel();

        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.EnterRoom));
    }

    void SelectRandomBombHolder()
    {
        // Only the master picks a holder; SetC4Owner then shares the id, and other clients do not
        // pick one here.
        if (GameNetworkManager.Instance.IsMasterActive)
        {
            List<PlayerStats> players = PlayerStatManager.Instance.GetTeamPlayers(TeamSide.RedTeam);
            if (players.Count > 0)
            {
                // The integer Range excludes its upper bound, so with 3 red players the index is
                // 0, 1 or 2.
                int index = UnityEngine.Random.Range(0, players.Count);
                PlayerPrefsStore.BombHolderId = players[index].ActorId;
            }
            else
            {
                // With no red players the holder becomes -1, the same value used for no holder
                // elsewhere.
                PlayerPrefsStore.BombHolderId = -1;
            }
            GameNetworkManager.Instance.SetC4Owner(PlayerPrefsStore.BombHolderId);
        }
    }

    protected override void OnPlayerJoin(PayloadNode message)
    {
        // A null player collection is treated as zero players.
        int playerCount = PlayerStatManager.Instance.PlayersByKillCount == null ? 0 : PlayerStatManager.Instance.PlayersByKillCount.Count;
        // Equality means only the join that brings the count to exactly _roundStartPlayers
        // triggers this cleanup and the GameEnd phase.
        if (playerCount == _roundStartPlayers)
        {
            if (_plantedBombReference != null)
                Destroy(_plantedBombReference);

            for (int i = 0; i <= 12; i++)
            {
                // Button 10 is left as it is; OnDamage turns it on for a dead local player.
                if (i == 10)
                    continue;
                RoomController.Instance.RoomHud.ActivateButtons(i, false);
            }
            AfterReset();

            MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.GameEnd));
        }
        else if (playerCount == 1)
        {
            // A lone player in warm-up goes to EnterRoom; in any other phase a lone player
            // triggers RoundEnd.
            if (PlayerPrefsStore.CurrentRoundPhase == RoundPhase.WarmUp)
                MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.EnterRoom));
            else
                MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundEnd));
        }

        if (PlayerPrefsStore.CurrentRoundPhase == RoundPhase.Playing)
        {
            // A local player joining mid-round spectates the first alive player of its team,
            // unless that player is itself. With nobody alive it gets the welcome camera.
            if (message.CurrentPayload.Id == GameNetworkManager.Instance.LocalActorId)
            {
                RoomController.Instance.RoomHud.ChangeRoundStartWarningActivation(true);
                var players = PlayerStatManager.Instance.GetAliveTeamPlayers(message.CurrentPayload.Kind);
                if (players.Count > 0)
                {
                    if (players[0].ActorId != GameNetworkManager.Instance.LocalActorId)
                    {
                        RoomController.Instance.FollowPlayer(players[0].ActorId);
                    }
                }
                else
                {
                    RoomController.Instance.ResetWelcomeCamera(true);
                }
            }
        }
    }

    protected override void OnRoundEvent(ObjectProvider message)
    {
        RoomController.Instance.RoomHud.UpdateText_RoundTime(" ∆ ", Color.green);

        // Update score panel
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamRoundScore(1), PlayerStatManager.Instance.GetTeamRoundScore(2));

        // The first-round bonus is skipped while the phase is RoundStart.
        if (_currentRound == 0 && PlayerPrefsStore.CurrentRoundPhase != RoundPhase.RoundStart)
            InGameDollarManager.Instance.AddDollar(DollarReason.FirstRound);
    }

    public override void OnRoundStarted()
    {
        // Ties go to red: with 4 to 4 the first score is not greater, so RedTeam is chosen.
        var winnerTeamNumber = PlayerStatManager.Instance.GetTeamRoundScore(1) > PlayerStatManager.Instance.GetTeamRoundScore(2) ? TeamSide.BlueTeam : TeamSide.RedTeam;
        SoundManager.Instance.PlayWinSound((int)winnerTeamNumber);
        // Hide score panel
        RoomController.Instance.RoomHud.roundScoresPanel.SetActive(false);
        RoomController.Instance.RoomHud.winImage.gameObject.SetActive(false);

        RoomController.Instance.ScoreboardPanel.ChangeActivation(true, false, 0f);
        // Show point
        RoomController.Instance.ScoreboardPanel.ShowGameEndPanel(PlayerStatManager.Instance.GetTeamRoundScore(1), PlayerStatManager.Instance.GetTeamRoundScore(2), winnerTeamNumber == PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue);

        // All stats, the score panel, dollars and inventory are reset here, after the final scores
        // were shown above.
        PlayerStatManager.Instance.ResetAll();

        RoomController.Instance.RoomHud.UpdateRoundScorePanel(0, 0);

        InGameDollarManager.Instance.ResetDollar();

        Inventory.Instance.ResetInventory(this.DefaultInventory);

        // Switch to game end panel
        DelayedActionRunner.DelayAction(InGameController.Instance, GoToEndGame, 10f);
    }

    public override void BeginRound()
    {
        int playerCount = PlayerStatManager.Instance.PlayersByKillCount == null ? 0 : PlayerStatManager.Instance.PlayersByKillCount.Count;
        // Example with _roundStartPlayers 4: one player starts a solo round, two or three do
        // nothing, four or more start.
        if (playerCount >= _roundStartPlayers || playerCount == 1)
        {
            MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
        }
    }

    public override void ResetRound()
    {
        // Every round is played, show result
        if (_currentRound >= _numberOfRounds)
        {
            DelayedActionRunner.DelayAction(InGameController.Instance, PublishGameEnd, 3f);
        }
        else
        {
            // else start a new round
            DelayedActionRunner.DelayAction(InGameController.Instance, PublishRoundStart, DelayBetweenRounds);
        }
    }

    public override bool IsRoundOver()
    {
        // The respawn-time check of -1 applies only to the tie branch here. A larger TeamBCount is
        // enough when the local team is not 1.
        return (GameNetworkManager.Instance.LocalPlayerTeam != 1 && TeamBCount > TeamACount)
            || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByRoundScore() != 1 && RoomController.Instance.currentRespawnTime == -1);
    }

    public override bool IsRoundStarted()
    {
        // Mirrors IsRoundOver with the teams swapped, but the parentheses apply the respawn-time
        // check to both branches.
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 2 && TeamACount > TeamBCount)
            || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByRoundScore() != 2))
            && RoomController.Instance.currentRespawnTime == -1;
    }

    // Must end this round in some way, there are two cases:
    // 1. Kill every player
    // 2. Time out
    protected override void OnPlayerSpawn(TokenNode message)
    {
        // if Die player is bomb holder
        if (message.CurrentToken.Start == PlayerPrefsStore.BombHolderId)
        {
            // Remove bomb from him
            DropBombBackpack();
        }

        // See if any team has still players left, if no, the other team wins
        if (_roundWinner == TeamSide.None)
        {
            // Blue wiped out means red wins. Red wiped out means blue wins only when no bomb is
            // planted, so a planted bomb keeps the round alive until defuse or explosion.
            if (PlayerStatManager.Instance.IsTeamKilled(message.CurrentToken.Kind))
            {
                if (message.CurrentToken.Kind == TeamSide.BlueTeam)
                {
                    GameNetworkManager.Instance.EndRound(TeamSide.RedTeam);
                }
                else if (!PlayerPrefsStore.IsBombPlanted)
                {
                    GameNetworkManager.Instance.EndRound(TeamSide.BlueTeam);
                }

            }
        }

        // The opposite side is derived by flipping Blue and Red; any other side maps to Blue.
        TeamSide team = message.CurrentToken.Kind;
        TeamSide winner = team == TeamSide.BlueTeam ? TeamSide.RedTeam : TeamSide.BlueTeam;
        // Ends the round when the token's team has no players left and the other has at least two.
        // If a winner was already recorded, it ends with None instead.
        if (PlayerStatManager.Instance.GetTeamPlayers(team).Count == 0 && PlayerStatManager.Instance.GetTeamPlayers(winner).Count >= 2)
        {
            if (_roundWinner == TeamSide.None)
            {
                GameNetworkManager.Instance.EndRound(winner);
            }
            else
            {
                GameNetworkManager.Instance.EndRound(TeamSide.None);
            }
        }
    }

    protected override void OnGameStateRequest(BindingPair message)
    {
    }

    protected override void OnDamage(ContentRecord message)
    {
        // See if any team has still players left, if no, the other team wins
        if (_roundWinner == TeamSide.None)
        {
            // Same wipe rule as in OnPlayerSpawn, using the team in EndKind.
            if (PlayerStatManager.Instance.IsTeamKilled(message.Payload.EndKind))
            {
                if (message.Payload.EndKind == TeamSide.BlueTeam)
                {
                    GameNetworkManager.Instance.EndRound(TeamSide.RedTeam);
                }
                else if (!PlayerPrefsStore.IsBombPlanted)
                {
                    GameNetworkManager.Instance.EndRound(TeamSide.BlueTeam);
                }

            }
        }

        // Drops the backpack when EndIndex is the holder. DropBombBackpack sets the holder to -1,
        // so a second event for the same actor does not match again.
        if (message.Payload.EndIndex == PlayerPrefsStore.BombHolderId)
        {
            DropBombBackpack();
        }

        if (message.Payload.EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            // When StartIndex equals EndIndex the local player caused it, so the welcome camera is
            // used instead of following a teammate.
            if (message.Payload.StartIndex == message.Payload.EndIndex)
            {
                RoomController.Instance.ResetWelcomeCamera(true);
            }
            else
            {
                List<PlayerStats> players = PlayerStatManager.Instance.GetAliveTeamPlayers(message.Payload.EndKind);
                if (players.Count > 0)
                {
                    RoomController.Instance.FollowPlayer(players[0].ActorId);
                }
                else
                {
                    RoomController.Instance.ResetWelcomeCamera(true);
                }
            }
            // The local player's inventory returns to the mode's default loadout.
            Inventory.Instance.ResetInventory(this.DefaultInventory);
        }
        if (message.Payload.StartIndex == GameNetworkManager.Instance.LocalActorId)
        {
            // Kill money goes to the StartIndex player only when StartIndex and EndIndex differ.
            if (message.Payload.StartIndex != message.Payload.EndIndex)
            {
                InGameDollarManager.Instance.AddDollar(DollarReason.KillPlayer);
            }
        }
    }

    protected override void OnPlayerDeath(PositionNode message)
    {
        // Only the master builds and sends the defuse info.
        if (GameNetworkManager.Instance.IsMasterActive)
        {
            // Slot 0 is written every time, so a receiver gets -1 once the bomb has been dropped
            // or the round reset.
            _defuseInfo[0] = PlayerPrefsStore.BombHolderId;
            if (PlayerPrefsStore.IsBombPlanted)
            {
                // Search for C4 in the scene
                if (_plantedBombReference != null)
                {
                    _defuseInfo[1] = _plantedBombReference.transform.position.x;
                    _defuseInfo[2] = _plantedBombReference.transform.position.y;
                    _defuseInfo[3] = _plantedBombReference.transform.position.z;
                }
                else
                {
                    // Falls back to a tag search when no planted bomb is tracked locally. If
                    // neither is found, the position slots keep their earlier values.
                    var tempC4 = GameObject.FindGameObjectWithTag("C4");
                    if (tempC4 != null)
                    {
                        _defuseInfo[1] = tempC4.transform.position.x;
                        _defuseInfo[2] = tempC4.transform.position.y;
                        _defuseInfo[3] = tempC4.transform.position.z;
                    }
                }
            }
            GameNetworkManager.Instance.DistributeDefuseInfo(message.CurrentPosition.Offset, PlayerPrefsStore.IsBombPlanted, _defuseInfo);
        }
    }

    public void SpawnPlantedBombAtPoint(Vector3 position)
    {
        // The reference is overwritten without destroying an earlier planted bomb.
        _plantedBombReference = Instantiate(_bombWorldPrefab, position, Quaternion.identity);
        // Set image to bomb timer
        RoomController.Instance.DefuseUI.UpdateImage_Time_BombIcon(true);
        // StopRoundTimer is called with false as the timer display switches to the bomb icon.
        InGameController.Instance.StopRoundTimer(false);
    }

    void AfterReset()
    {
        // Unity's object-to-bool check: the camera reset and character hiding run only while a
        // local player object exists.
        if (RoomController.Instance.ourPlayer)
        {
            RoomController.Instance.ResetWelcomeCamera(true);
            for (int i = 0; i < GameNetworkManager.Instance.PlayerList.Count; i++)
            {
                // If someone is alive when the round ends, hide it
                GameNetworkManager.Instance.PlayerList[i].RoundEndHide();
            }
        }

        // The bomb is removed and the holder cleared even without a local player, so no holder
        // carries over into the next round.
        Inventory.Instance.RemoveBomb();
        // No bomb holder currently
        PlayerPrefsStore.BombHolderId = -1;
        if (RoomController.Instance.ourPlayer)
        {
            Inventory.Instance.SwitchWeaponTo(WeaponSlot.Primary);
        }

        // Remove backpack from ground
        DestroyAllBackpacks();
    }

    void DropBombBackpack()
    {
        // The holder is looked up before the id is cleared below.
        PlayerNetwork droppedPlayer = GameNetworkManager.Instance.FindPlayerByActorID(PlayerPrefsStore.BombHolderId);
        // If player exists
        if (droppedPlayer)
        {
            droppedPlayer.ChangeBombActivation(false);
            if (_throwedBackpackReference != null)
                Destroy(_throwedBackpackReference);
            // The backpack copies the holder's position and rotation at the moment of the drop.
            _throwedBackpackReference = Instantiate(_bombBackpackPrefab, droppedPlayer.transform.position, droppedPlayer.transform.rotation);
        }

        // No bomb holder currently
        PlayerPrefsStore.BombHolderId = -1;
    }

    public override void SetPlayerTeam(TeamSide winnerTeam)
    {
        // Recording the winner first makes the defuse, explode and wipe handlers ignore later
        // outcomes for this round.
        _roundWinner = winnerTeam;

        // Update round score
        PlayerStatManager.Instance.IncreaseRoundScore((int)winnerTeam);

        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamRoundScore(1), PlayerStatManager.Instance.GetTeamRoundScore(2));

        // If the number of round is not reached, next round
        if (_currentRound < _numberOfRounds)
        {
            RoomController.Instance.RoomHud.UpdateImage_WinScreen((int)winnerTeam);
            SoundManager.Instance.PlayWinSound((int)winnerTeam);
        }

        // Collect rewards
        InGameDollarManager.Instance.AddDollar(DollarReason.WinRound, winnerTeam);
        // The loser is the opposite side, e.g. Red winning sends loss money to Blue. A winner of
        // None gives loss money to None.
        InGameDollarManager.Instance.AddDollar(DollarReason.LoseRound, winnerTeam == TeamSide.BlueTeam ? TeamSide.RedTeam : winnerTeam == TeamSide.RedTeam ? TeamSide.BlueTeam : TeamSide.None);
    }
}
