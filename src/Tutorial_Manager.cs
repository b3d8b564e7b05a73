using System.Collections;
using UnityEngine;

/// <summary>
/// Drives the tutorial steps: each step is taken only when it is the next one, and the tutorial UI
/// is then set to it.
/// </summary>
public class Tutorial_Manager : MonoBehaviour
{
    public enum TriggerType
    {
        Start,
        ReachedFirstTarget,
        LookedAround,
        ReachedSecondTarget,
        HitWithSecondary,
        WeaponReloadStarted,
        WeaponReloadEnd,
        WeaponSwitched,
        Completed
    }

    public enum TutorialButtonType
    {
        Defuse
    }

    private static Tutorial_Manager current;

    /// <summary>
    /// The tutorial scene's manager.
    /// </summary>
    public static Tutorial_Manager Instance
    {
        get
        {
            if (current == null)
            {
                current = FindObjectOfType<Tutorial_Manager>();
            }
            return current;
        }
    }

    public TriggerType CurrentTrigger { get; private set; }

    private readonly bool[] pressedButtons = new bool[1];

    public void TriggerControl(TriggerType step)
    {
        if (step != CurrentTrigger + 1)
        {
            return;
        }
        CurrentTrigger = step;
        TutorialUIManager.Instance.SetState(step);
        if (step == TriggerType.WeaponReloadStarted)
        {
            StartCoroutine(WaitReloadEnd());
        }
        else if (step == TriggerType.Completed)
        {
            StartCoroutine(LeaveAfterWinScreen());
        }
    }

    /// <summary>
    /// Once the win screen has shown (3 s, then a 3 s fade), the room is left back to the menu.
    /// </summary>
    private IEnumerator LeaveAfterWinScreen()
    {
        yield return new WaitForSeconds(6f);
        RoomController.Instance.RoomHud.LeaveRoom();
    }

    /// <summary>
    /// The reload has ended once the inventory's reloading flag (IsScoped) is clear again.
    /// </summary>
    private IEnumerator WaitReloadEnd()
    {
        while (Inventory.Instance.IsScoped)
        {
            yield return null;
        }
        TriggerControl(TriggerType.WeaponReloadEnd);
    }

    public void Player_CannotMove()
    {
        RoomController.Instance.RoomHud.moveJoystick.SetActive(false);
    }

    public bool IsButtonPressed(TutorialButtonType button)
    {
        return pressedButtons[(int)button];
    }

    public void SetButtonPressedTrue(TutorialButtonType button)
    {
        pressedButtons[(int)button] = true;
    }
}
