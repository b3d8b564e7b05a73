using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System;
using Facebook.Unity;

public partial class RoomController : MonoBehaviour
{
  private sealed partial class BuyPanelRoutine
  {
    internal int DelaySeconds;
    internal object CurrentValue;
    internal bool IsStopped;
    internal int State;
    
    [DebuggerHidden]
    public BuyPanelRoutine() : base()
    {
    }
    
    [DebuggerHidden]
    public void Dispose()
    {
      IsStopped = true;
      State = -1;
    }
    
    [DebuggerHidden]
    public void Reset()
    {
      throw new NotSupportedException();
    }
  }
  
  private sealed partial class MainRoutineStub
  {
    [DebuggerHidden]
    public MainRoutineStub() : base()
    {
    }
  }
  
  /// <summary>
  /// Counts down the post-spawn shield one second per step, showing the remaining seconds on the
  /// HUD, and clears the shield flag and text when the count runs out.
  /// </summary>
  private sealed class RespawnCountdownRoutine : IEnumerator, IDisposable, IEnumerator<object>
  {
    internal RoomController Owner;
    internal object CurrentValue;
    internal bool IsStopped;
    internal int State;
    
    object IEnumerator<object>.Current
    {
      [DebuggerHidden]
      get
      {
        return CurrentValue;
      }
    }
    
    object IEnumerator.Current
    {
      [DebuggerHidden]
      get
      {
        return CurrentValue;
      }
    }
    
    [DebuggerHidden]
    public RespawnCountdownRoutine() : base()
    {
    }
    
    public bool MoveNext()
    {
      int num = State;
      // The state is cleared before dispatch, so the routine only continues if a branch sets it
      // again; any other value ends it.
      State = -1;
      switch (num)
      {
        case 0:if (!Owner.currentGameMode.isWeaponMode && !Owner.IsTutorialRoom && !Owner.RoomHud.buyMenuButton.activeSelf)
          {
            Owner.RoomHud.buyMenuButton.SetActive(true);
          }
          // Tutorial rooms get no shield: a zero here skips straight to the clearing branch on
          // this first step.
          Owner.timeToShield = (Owner.IsTutorialRoom ? 0 : InGameController.Instance.CurrentGameMode.InvulnerabilityTime);
          break;
        case 1:break;
        default:
          return false;
      }
      // Example: with an invulnerability time of 3, successive steps show "2", "1" and "0", each
      // followed by a one-second wait; the next step finds zero, clears the text and flag, and
      // returns false.
      if (Owner.timeToShield > 0)
      {
        PlayerPrefsStore.IsSpawnShieldActive = true;
        Owner.timeToShield--;
        Owner.RoomHud.UpdateText_ShieldTimer(Owner.timeToShield.ToString());
        CurrentValue = new WaitForSeconds(1f);
        // After Dispose, the state stays -1, so the pending wait still runs but the next MoveNext
        // returns false.
        if (!IsStopped)
        {
          State = 1;
        }
        return true;
      }
      else
      {
        // Clearing the text and the shield flag here pairs with setting them while the shield counts
        // down.
        Owner.RoomHud.UpdateText_ShieldTimer(string.Empty);
        PlayerPrefsStore.IsSpawnShieldActive = false;
        State = -1;
      }
      return false;
    }
    
    [DebuggerHidden]
    public void Reset()
    {
      // Routines cannot be rewound; start a new instance instead.
      throw new NotSupportedException();
    }
    
    [DebuggerHidden]
    public void Dispose()
    {
      // Marking the routine stopped and resetting the state makes every later MoveNext return
      // false.
      IsStopped = true;
      State = -1;
    }
  }
  
  private sealed class NetworkSyncRoutine : IEnumerator, IDisposable, IEnumerator<object>
  {
    internal object CurrentValue;
    internal bool IsStopped;
    internal int State;
    
    [DebuggerHidden]
    public NetworkSyncRoutine() : base()
    {
    }
    
    /// <summary>
    /// Waits for the end of the current frame, then 0.2 seconds, then publishes a reference to the
    /// local actor's record and finishes.
    /// </summary>
    public bool MoveNext()
    {
      int num = State;
      State = -1;
      switch (num)
      {
        case 0:CurrentValue = new WaitForEndOfFrame();
          if (!IsStopped)
          {
            State = 1;
          }
          return true;
        case 1:CurrentValue = new WaitForSeconds(0.2f);
          if (!IsStopped)
          {
            State = 2;
          }
          return true;
        // This runs only on the third step, after both waits, and ends the sequence.
        case 2:MessageBus.Publish<RecordRef>(RecordRef.CreateRef16(new RecordId(GameNetworkManager.Instance.LocalActorId)));
          State = -1;
          break;
      }
      return false;
    }
    
    object IEnumerator.Current
    {
      [DebuggerHidden]
      
      get
      {
        return CurrentValue;
      }
    }
    
    object IEnumerator<object>.Current
    {
      [DebuggerHidden]
      
      get
      {
        return CurrentValue;
      }
    }
    
    [DebuggerHidden]
    public void Reset()
    {
      throw new NotSupportedException();
    }
    
    [DebuggerHidden]
    public void Dispose()
    {
      IsStopped = true;
      State = -1;
    }
  }
}
