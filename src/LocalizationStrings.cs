/*
 * Holds localized text entries on one component that persists across scene loads and is reached
 * through a static accessor. The first instance to wake becomes the shared one, and any later copy
 * destroys its own GameObject, so callers should read strings through Instance rather than through
 * a scene reference.
 */
using UnityEngine;

// easier to access the same strings in localization;
public class LocalizationStrings : MonoBehaviour
{
	


    /// <summary>
    /// Public fields are serialized, so each entry is assigned in the inspector, and callers read
    /// it here instead of hard-coding display text.
    /// </summary>
    public I2.Loc.LocalizedString TeamDeathmatch;
    public I2.Loc.LocalizedString FreeForAll;
    public I2.Loc.LocalizedString PrivateRoomText;
    public I2.Loc.LocalizedString GamemodeUnlockText;
    public I2.Loc.LocalizedString RoomIsFull;
    public I2.Loc.LocalizedString SearchRoomPleaseWait;
    public I2.Loc.LocalizedString ConnectingPleaseWait;
    public I2.Loc.LocalizedString UnableConnectToServer;
    public I2.Loc.LocalizedString ConnectionProblemTryAgain;
    public I2.Loc.LocalizedString NoRoomsCreated;
    public I2.Loc.LocalizedString Refreshing;
    public I2.Loc.LocalizedString RoomFoundButFull;
    public I2.Loc.LocalizedString RoomWasNotFoundByName;
    public I2.Loc.LocalizedString Room;
    public I2.Loc.LocalizedString Player;
    public I2.Loc.LocalizedString WaitingForPlayers;
    public I2.Loc.LocalizedString Open;
    public I2.Loc.LocalizedString Close;
    public I2.Loc.LocalizedString Free;
    public I2.Loc.LocalizedString Kill;
    public I2.Loc.LocalizedString Won;
    public I2.Loc.LocalizedString Draw;
    public I2.Loc.LocalizedString Spectator;
    public I2.Loc.LocalizedString Equipped;
    public I2.Loc.LocalizedString BombDefused;
    public I2.Loc.LocalizedString YouHaveABomb;
    public I2.Loc.LocalizedString BombPlanted;
    public I2.Loc.LocalizedString NoWinningPlayer;
    public I2.Loc.LocalizedString JoinedTeam;
    public I2.Loc.LocalizedString JoinedRoom;
    public I2.Loc.LocalizedString LeftRoom;
    public I2.Loc.LocalizedString UnlockAtMainMenu;
    public I2.Loc.LocalizedString TeamsChangedLocation;

    //  game start tutorial texts
    public I2.Loc.LocalizedString Tutorial_LookRight;
    public I2.Loc.LocalizedString Tutorial_Welcome;
    public I2.Loc.LocalizedString Tutorial_GoAhead;
    public I2.Loc.LocalizedString Tutorial_ShootPracticeTarget;
    public I2.Loc.LocalizedString Tutorial_ShootPracticeTargets;
    public I2.Loc.LocalizedString Tutorial_WaitForReload;
    public I2.Loc.LocalizedString Tutorial_PressReload;
    public I2.Loc.LocalizedString Tutorial_ChangeWeapon;
    public I2.Loc.LocalizedString Tutorial_Completed;
    public I2.Loc.LocalizedString GameEnd;
    public I2.Loc.LocalizedString PlayTutorial_GamesLeft;

    /// <summary>
    /// Shared instance; it stays null until the first LocalizationStrings component runs Awake.
    /// </summary>
    static LocalizationStrings _instace;
    void Awake()
    {

        // Only the first component to wake claims the static slot, so a reloaded scene carrying a
        // second copy leaves the original in place.
        if (_instace == null)
        {
            _instace = this;
        }
        else
        {
            // This removes the whole GameObject, not just this component, so anything else placed
            // on the same object goes with it.
            Destroy(gameObject);
        }
        // Keeps the object alive when scenes change, so Instance stays valid after later loads.
        DontDestroyOnLoad(gameObject);


    }

    /// <summary>
    /// Returns null if read before any Awake has run, for example from another object's Awake that
    /// happens to run first.
    /// </summary>
    public static LocalizationStrings Instance
    {
        get { return _instace; }
    }

}
