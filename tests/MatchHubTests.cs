/*
 * Checks the match HUD of a team-deathmatch room entered through the menu, with EnterMatch from
 * the Stage base giving the room that Hud reads. Tests trigger HUD jobs by calling room and HUD
 * methods or by publishing messages on MessageBus, then step frames with Engine and read the HUD
 * objects. Waits in seconds are turned into frame counts by dividing by Time.deltaTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The match HUD in a team-deathmatch room that the menu made, as the host's map scene holds it.</summary>
public class MatchHubTests : Stage
{
    RoomController room;
    /// <summary>
    /// Read through room each time, so it is only valid after Match has set room.
    /// </summary>
    RoomUI Hud => room.RoomHud;

    void Match() => room = EnterMatch("TeamDeathmatch");

    [Fact]
    public void RoundGoesFromTheFreezeThroughTheClockToItsEndAndRestarts()
    {
        // The recorder is subscribed before Match, so the EnterRoom phase published while the room
        // is entered is caught too; it keeps the second value of each BindingPair.
        var phases = new List<RoundPhase>();
        Action<BindingPair> record = p => phases.Add(p.Second);
        MessageBus.Subscribe(record);
        Match();
        Assert.Equal(RoundPhase.Playing, PlayerPrefsStore.CurrentRoundPhase);
        Assert.True(Hud.jumpButton.activeSelf);
        Engine.RunFrames(30);
        Assert.Equal("1:58", Hud.roundTimeText.text);
        // A wait in seconds becomes a frame count: with a step of 1/60 s, 119 s is 7140 frames,
        // running the clock that read 1:58 out to the round's end.
        Engine.RunFrames((int)(119f / Time.deltaTime));
        Assert.Equal(RoundPhase.RoundEnd, PlayerPrefsStore.CurrentRoundPhase);
        Engine.RunFrames((int)(5f / Time.deltaTime));
        MessageBus.Unsubscribe(record);
        // Only the first five phases are compared: entering, the first round's start and play, its
        // end, and the next round's start after the 5 s wait.
        Assert.Equal(new[] { RoundPhase.EnterRoom, RoundPhase.RoundStart, RoundPhase.Playing, RoundPhase.RoundEnd, RoundPhase.RoundStart }, phases.Take(5));
        Assert.False(Hud.jumpButton.activeSelf);
    }

    [Fact]
    public void AHitLightsItsSideAndTheRedScreenThenFadesOut()
    {
        Match();
        // Argument 3 lights the third of the four marks (child 2), as the expected pattern shows;
        // a mark counts as lit when its alpha is above 0.5.
        room.DoHitDetector(3);
        Engine.RunFrames(1);
        Transform marks = Hud.hitDetectorSet.transform;
        Assert.True(Hud.redScreen.gameObject.activeSelf && marks.gameObject.activeSelf);
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => marks.GetChild(i).GetComponent<Image>().color.a > 0.5f));
        Engine.RunFrames(60);
        // After 60 frames the red screen, the marks and the room's doingHitDetector flag must all
        // be off.
        Assert.False(Hud.redScreen.gameObject.activeSelf || marks.gameObject.activeSelf || room.doingHitDetector);
    }

    [Fact]
    public void TheBuyPanelClosesBuyButtonTimeAfterTheLocalPlayerIsIn()
    {
        Match();
        Hud.ChangeBuyPanelActivation(true);
        Hud.buyMenuButton.SetActive(true);
        // The message carries the local actor's id; the buy panel must still be open 19 s after it
        // and closed by 21 s.
        MessageBus.Publish(RecordRef.CreateRef01(new RecordId(GameNetworkManager.Instance.LocalActorId)));
        Engine.RunFrames((int)(19f / Time.deltaTime));
        Assert.True(Hud.buyPanel.activeSelf && Hud.switchWeaponButton.activeSelf);
        Engine.RunFrames((int)(2f / Time.deltaTime));
        Assert.False(Hud.buyPanel.activeSelf || Hud.buyMenuButton.activeSelf);
    }

    [Fact]
    public void TheBuyMenuListsTheModesWeapons()
    {
        Match();
        BuyMenu buy = room.BuyMenuPanel;
        buy.Click_OpenBuyMenu();
        Assert.True(buy.buyMenuPanel.activeSelf);
        WeaponBuyButton[] buttons = buy.WeaponsPanel.GetComponentsInChildren<InGameWeaponPanel>(true).SelectMany(p => p.Content.GetComponentsInChildren<WeaponBuyButton>(true)).ToArray();
        // The names are ordered by the expected array, so the check holds whatever order the scene
        // gives the buttons, and GetComponentsInChildren(true) includes hidden panels and buttons.
        Assert.Equal(new[] { "Glock", "AK47", "M4", "AWP" }, buttons.Select(b => b.Weapon.name).OrderBy(n => Array.IndexOf(new[] { "Glock", "AK47", "M4", "AWP" }, n)));
    }

    [Fact]
    public void APingNoticeLeavesTheRoomAfterItsDelay()
    {
        Match();
        MessageBus.Publish(Measurement.FromSize(2f));
        // The room is still held at 50 frames and gone by 70, with the leaving panel shown and the
        // keep-alive preset set to Ping.
        Engine.RunFrames(50);
        Assert.NotNull(NetworkClient2.Room);
        Engine.RunFrames(20);
        Assert.True(Hud.leavingRoomPanel.activeSelf);
        Assert.Equal(KeepAliveMode.Ping, PlayerPrefsStore.ActivePreset);
        Assert.Null(NetworkClient2.Room);
    }

    [Fact]
    public void ChoosingATeamRunsTheRespawnCountdownThenArmsTheSpawnButton()
    {
        Match();
        Hud.Click_PauseMenu_CounterButton();
        // Two frames after choosing the counter side, ourTeam is 1 and the spawn button shows but
        // is locked, with "2" on the countdown; 70 frames later it is armed and the countdown
        // hidden.
        Engine.RunFrames(2);
        Assert.Equal(1, room.ourTeam);
        Assert.True(Hud.SpawnButton.gameObject.activeSelf && !Hud.SpawnButton.interactable);
        Assert.Equal("2", Hud.respawnTimeText.text);
        Engine.RunFrames(70);
        Assert.True(Hud.SpawnButton.interactable);
        Assert.False(Hud.respawnTimeText.gameObject.activeSelf);
    }

    [Fact]
    public void AShotMessagePlacesADecalAtTheHitThatFadesAfterItsTime()
    {
        Match();
        // The sample's third vector is where the decal lands, as the position check shows.
        MessageBus.Publish(ItemList.CreateFromList(new List<MoveSample> { new MoveSample(Vector3.zero, Vector3.forward, new Vector3(1, 2, 3), Vector3.up, true, true, false) }));
        GameObject decal = GameObject.Find("Decal_Parent").transform.GetChild(0).gameObject;
        Assert.True(decal.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), decal.transform.position);
        // The decal must still show at 24 s and be hidden by 26 s.
        Engine.RunFrames((int)(24f / Time.deltaTime));
        Assert.True(decal.activeSelf);
        Engine.RunFrames((int)(2f / Time.deltaTime));
        Assert.False(decal.activeSelf);
    }
}
