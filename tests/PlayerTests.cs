/*
 * Runs each test in a team-deathmatch match that the shared constructor sets up, with the local
 * player spawned and given time to move. The tests drive input through the touch-control axes and
 * HUD presses, then step frames before they read the weapon, transform, controller or camera.
 */
using System;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using Xunit;

/// <summary>The player in a team-deathmatch room that the menu made: the host's player prefab, spawned on the blue team
/// and driven through the HUD's touch controls and buttons.</summary>
public class PlayerTests : Stage
{
    readonly RoomController room;
    readonly PlayerNetwork me;

    public PlayerTests()
    {
        room = EnterMatch("TeamDeathmatch");
        room.RoomHud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(100);
        room.Click_SpawnPlayerButton();
        // The controls move the player 5 s after his spawn.
        Engine.RunFrames(160);
        me = room.ourPlayer;
    }

    [Fact]
    public void ReloadFillsTheClipFromTheReserveOnPressAndWhenEmpty()
    {
        WeaponData rifle = Inventory.Instance.CurrentWeapon;
        CF2Input.SetAxis("Mouse Y", 30f);
        Engine.RunFrames(3);
        CF2Input.SetAxis("Mouse Y", 0f);
        CF2Input.SetAxis("Fire1", 1f);
        Engine.RunFrames(1);
        CF2Input.SetAxis("Fire1", 0f);
        WeaponViewManager.Instance.StartReload();
        Assert.False(Inventory.Instance.CanFire());
        Engine.RunFrames(2);
        // One shot left the clip one round short, so a full clip of 30 and a reserve of 89 mean
        // reload moved exactly one round out of a reserve of 90.
        Assert.Equal(new[] { 30, 89 }, new[] { rifle.AmmoData.Clip, rifle.AmmoData.Reserve });
        CF2Input.SetAxis("Fire1", 1f);
        // The 300-frame cap keeps the test from hanging if the clip never empties.
        for (int i = 0; i < 300 && rifle.AmmoData.Clip > 0; i++)
        {
            Engine.RunFrames(1);
        }
        // Holding fire a few frames past the empty clip lets the automatic reload start.
        Engine.RunFrames(5);
        CF2Input.SetAxis("Fire1", 0f);
        Engine.RunFrames(3);
        // Emptying the clip cost 30 more rounds, so the reserve drops from 89 to 59 while the clip
        // is full again.
        Assert.Equal(new[] { 30, 59 }, new[] { rifle.AmmoData.Clip, rifle.AmmoData.Reserve });
    }

    [Fact]
    public void SwitchDeploysTheWeaponAndTellsTheStats()
    {
        Inventory.Instance.SwitchWeaponTo(WeaponSlot.Secondary);
        Engine.RunFrames(2);
        // Single also asserts that only one weapon view sits under the player's root, so the old
        // model was replaced and not stacked.
        Assert.Equal("Glock", UnityEngine.Object.FindObjectsOfType<WeaponView>().Single(v => v.transform.root == me.transform).WeaponInfo.name);
        // A 200-unit horizontal swipe moves to another weapon, and the stat manager must then
        // carry that weapon's ID.
        Host.Run("drag weaponSwipe 200 0");
        Assert.NotEqual("Glock", Inventory.Instance.CurrentWeapon.name);
        Assert.Equal(Inventory.Instance.CurrentWeapon.ID, PlayerStatManager.Instance.LocalPlayer.WeaponID);
    }

    [Fact]
    public void TheControllerWalksJumpsAndCrouchesOnInput()
    {
        Vector3 start = me.transform.position;
        float height = me.GetComponent<CharacterController>().height;
        CF2Input.SetAxis("Vertical", 1f);
        Engine.RunFrames(30);
        CF2Input.SetAxis("Vertical", 0f);
        // A range, not an exact distance, allows for acceleration and frame timing over 30 frames.
        Assert.InRange(me.transform.position.z - start.z, 3f, 7f);
        room.RoomHud.Press_JumpButton();
        Engine.RunFrames(5);
        Assert.True(me.transform.position.y > start.y + 0.5f);
        Engine.RunFrames(40);
        room.RoomHud.Press_CrounchButton();
        Engine.RunFrames(2);
        // Crouching divides the controller height by 1.5, compared to three decimals.
        Assert.Equal(height / 1.5f, me.GetComponent<CharacterController>().height, 3);
    }

    [Fact]
    public void LookTurnsTheBodyAndAimingZooms()
    {
        float yaw = me.transform.eulerAngles.y;
        CF2Input.SetAxis("Mouse X", 1f);
        PlayerPrefsStore.LookSensitivity = 2;
        Engine.RunFrames(10);
        CF2Input.SetAxis("Mouse X", 0f);
        // The yaw grows by 1 × 2 × 10 = 20 degrees: one axis unit times a sensitivity of 2 over
        // ten frames.
        Assert.Equal(yaw + 20f, me.transform.eulerAngles.y, 1);
        room.RoomHud.Press_AimButton();
        Engine.RunFrames(10);
        Assert.Equal(Inventory.Instance.CurrentWeapon.AimFOV, me.PlayerCameraTransform.GetComponent<Camera>().fieldOfView, 0);
    }
}
