/*
 * Drives an in-match scoreboard UI. Shortly after Awake it builds a fixed pool of row items,
 * either as one free-for-all list or alternating between red and blue lists. Each time the board
 * is shown, every row is hidden and then refilled from the player stats manager's kill-ordered
 * list. The room info text is shared: it shows the room name and player count, a waiting message,
 * or a game-end countdown that holds back the exit button until it reaches zero. Activation calls
 * do nothing until the pool exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scoreboard : MonoBehaviour
{
    #region Own Variables
    [SerializeField] private GameObject _exitButton;

    [Header("Titles")]
    public Text _textRoomInfo;
    [SerializeField] private Color _roundEndInfoColor;

    [SerializeField]
    [Header("Parents")]
    private GameObject _scoreBoardParent;
    [SerializeField] private GameObject _nonTeamParent;
    [SerializeField] private GameObject _redTeamParent;
    [SerializeField] private GameObject _blueTeamParent;

    [Header("List Parents")]
    [SerializeField] private Transform _listParentNonTeamParent;
    [SerializeField] private Transform _listRedTeamParent;
    [SerializeField] private Transform _listBlueTeamParent;

    [SerializeField]
    [Header("Game End Panel Components")]
    private GameObject _gameEndPanelParent;
    [SerializeField] private Text _blueTeamScoreText;
    [SerializeField] private Text _redTeamScoreText;
    [SerializeField] private GameObject _victoryDefeatParent;
    [SerializeField] private Text _victoryText;
    [SerializeField] private Text _defeatText;

    [SerializeField]
    [Header("Settings")]
    private ScoreBoardSettings _scoreBoardSettings;

    /// <summary>
    /// Set once when the pool is built and used by every refresh to choose between the single list
    /// and the two team lists.
    /// </summary>
    private bool isNotTeam;
    /// <summary>
    /// Stays false until the delayed pool creation has run, so activation requests made before then
    /// are ignored.
    /// </summary>
    private bool isAlreadyChanged;

    private PlayerStats playerStat;
    private List<PlayerStats> allPlayerStats;

    /// <summary>
    /// Remaining game-end countdown in seconds; a value above zero means a countdown is already
    /// running.
    /// </summary>
    private float _currentTimer;
    /// <summary>
    /// Every pooled row in creation order, used to hide them all before a refresh; the three lists
    /// below share the same instances.
    /// </summary>
    private List<ScoreBoardItem> scoreboardItems = new List<ScoreBoardItem>();
    private List<ScoreBoardItem> scoreboardItemsNoTeam = new List<ScoreBoardItem>();
    private List<ScoreBoardItem> scoreboardItemsRedTeam = new List<ScoreBoardItem>();
    private List<ScoreBoardItem> scoreboardItemsBlueTeam = new List<ScoreBoardItem>();
    #endregion

    #region Monobehaviour Callbacks

    private void Awake()
    {
        // Pool creation waits for the coroutine's short delay, not for Awake itself.
        StartCoroutine(ScoreboardDelay5SecondsCoroutine());
    }

    #endregion

    #region Public Callbacks

    // Initiation first before everything.
    private IEnumerator ScoreboardDelay5SecondsCoroutine()
    {
        yield return new WaitForSeconds(0.2f);
        CreateFFAListItems();
        isAlreadyChanged = true;
    }

    #region NoTeam Callbacks

    public void ShowWaitingForPlayersText(int value)
    {
        _textRoomInfo.text = LocalizationStrings.Instance.WaitingForPlayers + " : " + value;
        _textRoomInfo.color = Color.green;
    }
    #endregion

    #region Refreshed Callbacks
    /// <summary>
    /// Toggles visibility and refreshes the rows only when going from hidden to shown.
    /// </summary>
    public void ChangeActivationAuto()
    {
        if (!isAlreadyChanged)
        {
            return;
        }

        if (!_scoreBoardParent.activeSelf)
        {
            RoundStatesCoroutineTDMWithPhotonNetworkCallbacks();
        }

        _scoreBoardParent.SetActive(!_scoreBoardParent.activeSelf);
    }

    /// <summary>
    /// With isGameEnd set, this also starts the game-end countdown of timer seconds, unless one is
    /// already running.
    /// </summary>
    public void ChangeActivation(bool value, bool isGameEnd = false, float timer = 0f)
    {
        if (!isAlreadyChanged)
        {
            return;
        }

        if (value)
        {
            RoundStatesCoroutineTDMWithPhotonNetworkCallbacks();
        }

        _scoreBoardParent.SetActive(value);

        if (isGameEnd)
        {
            UpdateTabKeyWithMasterRight(timer);
        }
    }
    #endregion

    #region Score Callbacks
    public void HideGameEndPanel()
    {
        // Reverses ShowGameEndPanel: the scoreboard closes, the exit button and room info return,
        // and the result panels are hidden.
        _scoreBoardParent.SetActive(false);
        _exitButton.SetActive(true);
        _victoryDefeatParent.SetActive(false);
        _textRoomInfo.gameObject.SetActive(true);
        _gameEndPanelParent.SetActive(false);
    }

    public void ShowGameEndPanel(int blueTeamScore, int redTeamScore, bool winFlag)
    {
        // Shows the board with the room info text hidden and the exit button off, and winFlag
        // picks which single one of the victory or defeat texts is visible.
        _scoreBoardParent.SetActive(true);
        _exitButton.SetActive(false);
        _victoryDefeatParent.SetActive(true);
        _textRoomInfo.gameObject.SetActive(false);
        _gameEndPanelParent.SetActive(true);

        _blueTeamScoreText.text = blueTeamScore.ToString();
        _redTeamScoreText.text = redTeamScore.ToString();

        if (winFlag)
        {
            _victoryText.gameObject.SetActive(true);
            _defeatText.gameObject.SetActive(false);
        }
        else
        {
            _victoryText.gameObject.SetActive(false);
            _defeatText.gameObject.SetActive(true);
        }
    }
    #endregion

    #endregion

    #region Private Callbacks
    private void CreateFFAListItems()
    {
        isNotTeam = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll;
        _nonTeamParent.SetActive(isNotTeam);
        _redTeamParent.SetActive(!isNotTeam);
        _blueTeamParent.SetActive(!isNotTeam);

        // Creates exactly MaxPlayerCount rows. In team mode even indexes go to red and odd to
        // blue, so 10 rows give 5 red and 5 blue, or 5 red and 4 blue for 9.
        for (var i = 0; i < _scoreBoardSettings.MaxPlayerCount; i++)
        {
            var item = Instantiate(_scoreBoardSettings.Prefab);

            item.ChangeSprites(_scoreBoardSettings.LocalPlayerBackground, _scoreBoardSettings.RemotePlayerBackground);

            scoreboardItems.Add(item);

            if (isNotTeam)
            {
                item.transform.SetParent(_listParentNonTeamParent);
                scoreboardItemsNoTeam.Add(item);
            }
            else
            {
                if (i % 2 == 0)
                {
                    item.transform.SetParent(_listRedTeamParent);
                    scoreboardItemsRedTeam.Add(item);
                }
                else
                {
                    item.transform.SetParent(_listBlueTeamParent);
                    scoreboardItemsBlueTeam.Add(item);
                }
            }
            // Resets the scale after parenting so each row keeps its prefab size inside the
            // layout.
            item.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    private void RoundStatesCoroutineTDMWithPhotonNetworkCallbacks()
    {
        int teamCount1 = 0;
        int teamCount2 = 0;

        // Player order in this list sets row order: in free-for-all, player i fills row i, so the
        // free-for-all list must not hold more players than MaxPlayerCount.
        allPlayerStats = PlayerStatManager.Instance.PlayersByKillCount;

        // A null list leaves the rows and the info text exactly as they were.
        if (allPlayerStats == null)
        {
            // Until everything is set.
            return;
        }

        // Hiding every row first means rows with no matching player stay hidden after the refill.
        DisableTDMItemsNonPlayer();
        for (var i = 0; i < allPlayerStats.Count; i++)
        {
            playerStat = allPlayerStats[i];
            if (isNotTeam)
            {
                SetItemInfo(playerStat, scoreboardItemsNoTeam[i]);
                continue;
            }

            // Each team fills its own rows from the top with its own counter (teamCount1 for blue,
            // teamCount2 for red), so each team needs no more players than it has rows. In team
            // mode a None or unlisted side fills no row.
            switch (playerStat.PlayerTeamValue)
            {
                case TeamSide.None:
                    if (isNotTeam)
                    {
                        SetItemInfo(playerStat, scoreboardItemsNoTeam[i]);
                    }
                    break;
                case TeamSide.BlueTeam:
                    SetItemInfo(playerStat, scoreboardItemsBlueTeam[teamCount1]);
                    teamCount1++;
                    break;
                case TeamSide.RedTeam:
                    SetItemInfo(playerStat, scoreboardItemsRedTeam[teamCount2]);
                    teamCount2++;
                    break;
                default:
                    break;
            }

        }

        UpdatePlayerCount(allPlayerStats.Count);
    }

    private void UpdateTabKeyWithMasterRight(float value)
    {
        // Running only when no countdown is active makes repeated game-end calls restart nothing.
        if (_currentTimer <= 0f)
        {
            _textRoomInfo.color = _roundEndInfoColor;
            _textRoomInfo.text = LocalizationStrings.Instance.GameEnd;
            _currentTimer = value;
            StartCoroutine(ScoreboardRoundEndTimerCoroutine());
            _exitButton.SetActive(false); // Disable Exit Button till first timer ends.
        }
    }

    #region Changers
    private void DisableTDMItemsNonPlayer()
    {
        for (int i = 0; i < _scoreBoardSettings.MaxPlayerCount; i++)
        {
            scoreboardItems[i].Hide();
        }
    }
    #endregion

    #region Setters
    private void SetItemInfo(PlayerStats stats, ScoreBoardItem item)
    {
        // The row uses the local-player background only when the actor id matches the local one,
        // and a health of zero or below is passed as the dead flag.
        item.ChangeBackgroundImage(stats.ActorId == GameNetworkManager.Instance.LocalActorId);
        item.SetText(stats.Name, stats.KillCount, stats.DeathCount, stats.Ping, stats.Health <= 0);
    }

    private void UpdatePlayerCount(int value)
    {
        // Produces text such as "RoomName - 3/8" from the room's name and maximum player count.
        _textRoomInfo.text = GameNetworkManager.Instance.GetRoomName() + " - " + value + "/" + GameNetworkManager.Instance.GetRoomMaxPlayerCount();
    }
    #endregion
    #endregion

    #region Coroutines
    private IEnumerator ScoreboardRoundEndTimerCoroutine()
    {
        // Counts down with frame time and rounds up for display, so a 5 second timer shows 5 until
        // it drops to 4.0 and shows 1 through its last second.
        while (_currentTimer > 0f)
        {
            _currentTimer -= Time.deltaTime;
            _textRoomInfo.text = LocalizationStrings.Instance.GameEnd + " " + Mathf.CeilToInt(_currentTimer).ToString();

            yield return new WaitForEndOfFrame();
        }

        // The exit button comes back and the info color resets only after the countdown reaches
        // zero.
        _exitButton.SetActive(true);
        _textRoomInfo.color = Color.white;
    }
    #endregion
}
