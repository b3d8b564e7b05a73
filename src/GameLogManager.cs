/*
 * Shows a rolling on-screen event feed for kills, joins, team changes and departures. Awake builds
 * a fixed ring of LogItem instances and caches rich-text colour opening tags from the settings.
 * OnEnable subscribes the handlers to MessageBus, and each handler builds a string from colour and
 * sprite tags and passes it to Logger. Logger writes into the next ring slot, restarting that
 * slot's timer so the oldest entry is overwritten once the ring wraps. Each slot is hidden
 * LogLifeTime seconds after it was written.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameLogManager : MonoBehaviour
{
    [SerializeField] private GameLogManagerSettings _gameLogManagerData;

    /// <summary>
    /// Opening colour tags for blue, red, non-team and default names, in that order; NameWithTeam
    /// adds the closing tag.
    /// </summary>
    private string _textColor1;
    private string _textColor2;
    private string _textColor3;
    private string _textColor4;


    [Header("Logger Details")]
    [SerializeField] private Transform _logParent;

    [Tooltip("It also define pool count.")]
    private LogItem[] _poolLogItems;

    /// <summary>
    /// One timer per pool slot, sharing indexes with _poolLogItems, so a reused slot's pending
    /// Disappear can be cancelled.
    /// </summary>
    private IEnumerator[] c_Coroutines;

    /// <summary>
    /// Next slot to write; it wraps to 0 when it reaches LogMaxCount.
    /// </summary>
    private int _poolIndex;

    private void Awake()
    {
        CreatePoolLog();
        // ToHtmlStringRGB drops alpha, so a pure red setting yields "<color=#FF0000>".
        _textColor1 = "<color=#" + ColorUtility.ToHtmlStringRGB(_gameLogManagerData.BlueTeamColor) + ">";
        _textColor2 = "<color=#" + ColorUtility.ToHtmlStringRGB(_gameLogManagerData.RedTeamColor) + ">";
        _textColor3 = "<color=#" + ColorUtility.ToHtmlStringRGB(_gameLogManagerData.NonTeamColor) + ">";
        _textColor4 = "<color=#" + ColorUtility.ToHtmlStringRGB(_gameLogManagerData.DefaultColor) + ">";
    }

    private void CreatePoolLog()
    {
        // LogMaxCount sets both the number of visible entries and the ring size.
        _poolLogItems = new LogItem[_gameLogManagerData.LogMaxCount];
        c_Coroutines = new IEnumerator[_gameLogManagerData.LogMaxCount];
        for (int i = 0; i < _gameLogManagerData.LogMaxCount; i++)
        {
            _poolLogItems[i] = Instantiate(_gameLogManagerData.LogPrefab, _logParent);
        }
    }

    void OnEnable()
    {
        MessageBus.Subscribe<ContentRecord>(new Action<ContentRecord>(OnPlayerKill));
        MessageBus.Subscribe<PositionNode>(new Action<PositionNode>(OnPlayerEnter));
        MessageBus.Subscribe<PayloadNode>(new Action<PayloadNode>(OnPlayerTeamChange));
        MessageBus.Subscribe<TokenNode>(new Action<TokenNode>(OnPlayerLeft));
    }

    void OnDisable()
    {
        // Each new Action wraps the same method on this instance, so it is equal by delegate
        // equality to the one passed to Subscribe.
        MessageBus.Unsubscribe<ContentRecord>(new Action<ContentRecord>(OnPlayerKill));
        MessageBus.Unsubscribe<PositionNode>(new Action<PositionNode>(OnPlayerEnter));
        MessageBus.Unsubscribe<PayloadNode>(new Action<PayloadNode>(OnPlayerTeamChange));
        MessageBus.Unsubscribe<TokenNode>(new Action<TokenNode>(OnPlayerLeft));
    }

    #region EVENTS
    private void OnPlayerKill(ContentRecord onPlayerKill)
    {
        var kill = onPlayerKill.Payload;
        // A kill where killer and victim are the same actor shows sprite 25 instead of the Weight
        // icon.
        int weaponIcon = kill.EndIndex == kill.StartIndex ? 25 : kill.Weight;
        // In free-for-all, the local actor's name is coloured red and every other name blue; local
        // actor 3 killing actor 7 gives a red then a blue name.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            TeamSide killerSide = kill.StartIndex == GameNetworkManager.Instance.LocalActorId ? TeamSide.RedTeam : TeamSide.BlueTeam;
            TeamSide victimSide = kill.EndIndex == GameNetworkManager.Instance.LocalActorId ? TeamSide.RedTeam : TeamSide.BlueTeam;
            // When IsActive is set, the LogHeadShotIndex sprite is placed between the weapon icon
            // and the victim.
            if (!kill.IsActive)
            {
                Logger(NameWithTeam(kill.StartIndex, killerSide) + SpriteTag(weaponIcon) + NameWithTeam(kill.EndIndex, victimSide));
            }
            else
            {
                Logger(NameWithTeam(kill.StartIndex, killerSide) + SpriteTag(weaponIcon) + SpriteTag(_gameLogManagerData.LogHeadShotIndex) + NameWithTeam(kill.EndIndex, victimSide));
            }
        }
        else if (!kill.IsActive)
        {
            // Outside free-for-all, colours come from the StartKind and EndKind carried by the
            // message.
            Logger(NameWithTeam(kill.StartIndex, kill.StartKind) + SpriteTag(weaponIcon) + NameWithTeam(kill.EndIndex, kill.EndKind));
        }
        else
        {
            Logger(NameWithTeam(kill.StartIndex, kill.StartKind) + SpriteTag(weaponIcon) + SpriteTag(_gameLogManagerData.LogHeadShotIndex) + NameWithTeam(kill.EndIndex, kill.EndKind));
        }
    }

    private void OnPlayerEnter(PositionNode onPlayerEnter)
    {
        // A joining player is always coloured with the non-team colour.
        Logger(NameWithTeam(onPlayerEnter.CurrentPosition.Offset, TeamSide.None) + (string)_gameLogManagerData.JoinedRoom);
    }

    private void OnPlayerTeamChange(PayloadNode onTeamChange)
    {
        // Team-change lines are suppressed in FreeForAll and TUTORIAL modes.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL)
        {
            return;
        }
        switch (onTeamChange.CurrentPayload.Kind)
        {
            case TeamSide.None: //Spectator
                KindedId spectator = onTeamChange.CurrentPayload;
                Logger(NameWithTeam(spectator.Id, spectator.Kind) + (string)_gameLogManagerData.Spectator);
                break;
            case TeamSide.RedTeam:
                KindedId redPlayer = onTeamChange.CurrentPayload;
                Logger(NameWithTeam(redPlayer.Id, redPlayer.Kind) + (string)_gameLogManagerData.RedTeam);
                break;
            case TeamSide.BlueTeam:
                KindedId bluePlayer = onTeamChange.CurrentPayload;
                Logger(NameWithTeam(bluePlayer.Id, bluePlayer.Kind) + (string)_gameLogManagerData.BlueTeam);
                break;
            // Any other Kind value still gets the Spectator text but takes the default colour in
            // NameWithTeam.
            default:
                Logger(NameWithTeam(onTeamChange.CurrentPayload.Id, onTeamChange.CurrentPayload.Kind) + (string)_gameLogManagerData.Spectator);
                break;
        }
    }

    private void OnPlayerLeft(TokenNode onPlayerLeft)
    {
        // The departing name is used as raw text, uncoloured, rather than looked up by id.
        Logger(onPlayerLeft.CurrentToken.Text + (string)_gameLogManagerData.LeftRoom);
    }

    #endregion EVENTS

    #region HELPERS
    private void Logger(string logText)
    {
        // While the tutorial is active, nothing is shown and the ring index does not advance.
        if (PlayerPrefsStore.IsTutorialActive)
        {
            return;
        }
        // Stopping the old timer keeps it from hiding this slot's new text early.
        if (c_Coroutines[_poolIndex] != null)
        {
            StopCoroutine(c_Coroutines[_poolIndex]);
        }
        // StartCoroutine runs the iterator synchronously up to its first yield, so
        // DisappearRoutine reads _poolIndex before anything else can change it.
        c_Coroutines[_poolIndex] = DisappearRoutine(logText);
        StartCoroutine(c_Coroutines[_poolIndex]);
    }

    private IEnumerator DisappearRoutine(string logText)
    {
        int slotIndex = _poolIndex;
        // With LogMaxCount 5, writing slot 4 sends the index back to 0.
        if (++_poolIndex == _gameLogManagerData.LogMaxCount)
        {
            _poolIndex = 0;
        }
        _poolLogItems[slotIndex].SetText(logText);
        yield return new WaitForSeconds(_gameLogManagerData.LogLifeTime);
        _poolLogItems[slotIndex].Disappear();
    }

    private string SpriteTag(int spriteIndex)
    {
        // SpriteTag(25) gives "<sprite=25> ", with the trailing space separating it from the next
        // part.
        return "<sprite=" + spriteIndex + "> ";
    }

    private string NameWithTeam(int id, TeamSide team)
    {
        // Resolves the id to a display name through PlayerStatManager, then colours it.
        return NameWithTeam(PlayerStatManager.Instance.Find(id).Name, team);
    }

    private string NameWithTeam(string name, TeamSide team)
    {
        switch (team)
        {
            // Red uses _textColor2 and blue uses _textColor1, matching the order the tags are
            // built in Awake.
            case TeamSide.RedTeam:
                return _textColor2 + name + "</color>";
            case TeamSide.BlueTeam:
                return _textColor1 + name + "</color>";
            case TeamSide.None:
                return _textColor3 + name + "</color>";
            default:
                return _textColor4 + name + "</color>";
        }
    }
    #endregion HELPERS
}
