/*
 * Tests LAN play through the UNET network manager: hosting from the menu's LAN panel, the lobby,
 * the match, leaving and hosting again, and a second running copy of the host that finds and joins
 * the first. SecondCopy starts that copy as another dotnet process with its own prefs folder and
 * talks to it through its standard input and output. Each test steps the two copies' frames in
 * turn, since each one moves on only when told. Copy picks free game and discovery ports and
 * passes them to both copies through environment variables, and Dispose stops any host after each
 * test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class NetworkLanTests : Stage, System.IDisposable
{
    /// <summary>The next test starts outside the LAN.</summary>
    void System.IDisposable.Dispose()
    {
        // The ?. skips stopping when no handler exists, and the inherited Dispose runs afterwards.
        NetworkManagerHandlerUNET.Instance?.StopHost();
        Dispose();
    }

    static NetworkLanPanelUIManager LanPanel()
    {
        // The LAN panel sits under the canvas named "Canvas" and may be hidden, hence
        // includeInactive; with no such canvas Array.Find gives null and the call throws.
        return System.Array.Find(Object.FindObjectsOfType<Canvas>(), c => c.name == "Canvas").GetComponentInChildren<NetworkLanPanelUIManager>(true);
    }

    /// <summary>The host's menu for a returning player, who then hosts a LAN game and gets ready.</summary>
    static void HostAndReady(bool ready = true)
    {
        Launch();
        // Hosting goes straight to the lobby; with ready, the host's own ready click starts the
        // match on PoolDay.
        LanPanel().HostButton();
        Engine.RunFrames(3);
        if (ready)
            NetworkLobbyUIManager.Instance.OnClickReady();
        Engine.RunFrames(10);
    }

    [Fact]
    public void HostedLanGameIsPlayedFromTeamSelectToTheRunningClockThenLeftAndHostedAgain()
    {
        HostAndReady();
        Assert.Equal("PoolDay", SceneManager.GetActiveScene().name);
        RoomController room = RoomController.Instance;
        // The team selection panel is open when the match begins.
        Assert.True(room.transform.Find("HUD/_teamSelectionPanel/_teamSelectionPanel").gameObject.activeSelf);
        room.RoomHud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(150);
        room.Click_SpawnPlayerButton();
        Engine.RunFrames(30);
        CF2Input.SetAxis("Fire1", 1f);
        Engine.RunFrames(1);
        CF2Input.SetAxis("Fire1", 0f);
        // After one frame of fire and the release, the clip reads 29, and 60 frames later the
        // clock reads 1:55.
        Assert.Equal(29, Inventory.Instance.CurrentWeapon.AmmoData.Clip);
        Engine.RunFrames(60);
        Assert.Equal("1:55", room.RoomHud.roundTimeText.text);

        GameNetworkManager.Instance.LeaveRoom();
        Engine.RunFrames(3);
        // Leaving the room stops the server and returns to the menu, where hosting again must
        // start a new server and lobby.
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.False(NetworkServer.active);
        LanPanel().HostButton();
        Engine.RunFrames(3);
        Assert.True(NetworkServer.active);
        Assert.True(GameObject.Find("LobbyPanel").activeSelf);
        NetworkLobbyUIManager.Instance.OnClickReady();
        Engine.RunFrames(3);
        Assert.Equal("PoolDay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoppingHostingAndBackReturnToAWorkingMenuWhereASearchFindsNoHostAndHostingAgainWorks()
    {
        HostAndReady(false);
        NetworkLobbyUIManager.Instance.Disconnect();
        Engine.RunFrames(3);
        Assert.False(NetworkServer.active);
        // Unity's bool test on the GameObject is false for null, so this passes when Find gives
        // nothing.
        Assert.False(GameObject.Find("LobbyPanel"));
        Assert.True(CriStrike_MainMenu.Instance);

        LanPanel().AutoJoin();
        Engine.RunFrames(40);
        // The search starts no client until a host's broadcast gives its address.
        Assert.Null(NetworkManagerHandlerUNET.Instance.client);
        // MakeUNETFalse tears the network manager down entirely; the menu must remain, and a later
        // search and host must still work.
        LanPanel().MakeUNETFalse();
        Engine.RunFrames(3);
        Assert.False(NetworkServer.active);
        Assert.Null(NetworkManager.singleton);
        Assert.True(CriStrike_MainMenu.Instance.mainMenuPanel);

        LanPanel().AutoJoin();
        Engine.RunFrames(40);
        Assert.False(GameObject.Find("LobbyPanel"));
        LanPanel().HostButton();
        Engine.RunFrames(3);
        Assert.True(NetworkServer.active && GameObject.Find("LobbyPanel"));
    }

    /// <summary>A second copy of the host, started as a user would with its own prefs folder, reading typed input.</summary>
    sealed class SecondCopy : System.IDisposable
    {
        readonly System.Diagnostics.Process process;
        readonly System.Collections.Concurrent.BlockingCollection<string> output = new System.Collections.Concurrent.BlockingCollection<string>();

        public SecondCopy(string dataPath)
        {
            Directory.CreateDirectory(dataPath);
            // Writes the copy's starting prefs, one per line as name, type tag and value separated
            // by tabs.
            File.WriteAllText(Path.Combine(dataPath, "prefs.txt"), "FirstBoot\ti\t0\nFreeWeaponsGiven\ti\t0\nNameTutorial\ti\t0\nPlayTutorial\ti\t0\nIs_PlayerFirstBoot\ti\t0\nAI_GameModeCount\ti\t3\n");
            var start = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + Path.Combine(System.AppContext.BaseDirectory, "Start.dll") + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            start.Environment["PERSISTENT_DATA_PATH"] = dataPath;
            // Both copies must use the same ports, so the values picked by Copy are passed on.
            foreach (string port in new[] { "UNET_PORT", "UNET_DISCOVERY_PORT" })
                start.Environment[port] = System.Environment.GetEnvironmentVariable(port);
            process = System.Diagnostics.Process.Start(start);
            // Lines arrive on another thread, and the blocking collection hands them to Type in
            // order; the null that ends the stream is dropped.
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) output.Add(e.Data); };
            process.BeginOutputReadLine();
        }

        /// <summary>Types a line and returns what the copy printed for it.</summary>
        public List<string> Type(string line)
        {
            process.StandardInput.WriteLine(line);
            // The "mark" line is not a command, so the copy prints "unknown input: mark" after
            // everything the real line printed, which marks the end of that output.
            process.StandardInput.WriteLine("mark");
            var lines = new List<string>();
            string printed;
            // Each wait lasts up to 60 s; on a timeout TryTake leaves printed null, so the assert
            // fails instead of returning partial output.
            while (output.TryTake(out printed, 60000) && printed != "unknown input: mark")
                lines.Add(printed);
            Assert.Equal("unknown input: mark", printed);
            return lines;
        }

        /// <summary>Runs the copy's frames until what it prints shows the line (the other copy's messages
        /// take a moment to arrive).</summary>
        public string Await(System.Predicate<string> shown)
        {
            List<string> lines = null;
            for (int i = 0; i < 100; i++)
            {
                // Each try runs one frame in the copy and sleeps 20 ms so the host's messages can
                // arrive, for up to 100 tries; the last matching line is returned.
                lines = Type("frames 1");
                if (lines.Exists(shown))
                    return lines.FindLast(shown);
                System.Threading.Thread.Sleep(20);
            }
            // On giving up, the copy's last output goes into the failure message.
            throw new Xunit.Sdk.XunitException("the second copy shows: " + string.Join("\n", lines));
        }

        public void Dispose()
        {
            // Closing its input ends the typed commands; if the copy has not exited within 10 s,
            // it and the processes it started are killed.
            process.StandardInput.Close();
            if (!process.WaitForExit(10000))
                process.Kill(true);
            process.Dispose();
        }
    }

    static int FreePort()
    {
        // Port 0 lets the system pick an unused loopback port, which is read back and freed for
        // the copies to bind.
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Hosts a LAN game on free ports and starts a second copy of the host with its own prefs.</summary>
    SecondCopy Copy()
    {
        System.Environment.SetEnvironmentVariable("UNET_PORT", FreePort().ToString());
        System.Environment.SetEnvironmentVariable("UNET_DISCOVERY_PORT", FreePort().ToString());
        HostAndReady(false);
        // The copy's prefs folder is the test's DataPath with "-second" added, so the two copies'
        // prefs stay apart.
        return new SecondCopy(DataPath + "-second");
    }

    /// <summary>The second copy searches, finds the host's broadcast and connects, while the host runs its frames.</summary>
    static void Search(SecondCopy copy)
    {
        // The host and the copy step by turns: the copy starts searching, the host runs 40 frames,
        // then both run a few more so the join goes through.
        copy.Type("call NetworkLanPanelUIManager.AutoJoin");
        Engine.RunFrames(40);
        copy.Type("frames 10");
        Engine.RunFrames(3);
        copy.Type("frames 3");
        Engine.RunFrames(3);
    }

    /// <summary>The second copy finds the host and joins, both lobbies show both players, both get ready
    /// and the map loads in both. Returns the guest's name.</summary>
    static string Join(SecondCopy copy)
    {
        Search(copy);
        // The lobby line lists players split by "|", so two parts mean host and guest are both in.
        string joined = copy.Await(l => l.StartsWith("LobbyCanvas/LobbyPanel: ") && l.Contains("|"));
        string host = PlayerProfile.Instance.PlayerName;
        Assert.Contains(host, joined);
        Assert.Equal(2, joined.Split('|').Length);
        // The guest is the word starting with "Gamer" that is not the host's name, and the host's
        // own lobby must show it too.
        string guest = joined.Split(' ').First(n => n.StartsWith("Gamer") && n != host);
        Assert.Contains(guest, string.Join("|", System.Array.ConvertAll(GameObject.Find("LobbyPanel").GetComponentsInChildren<Text>(), t => t.text)));

        // The copy clicks ready first; the host's click then starts PoolDay, and the copy must
        // show its team selection panel.
        copy.Type("call NetworkLobbyUIManager.OnClickReady");
        Engine.RunFrames(3);
        NetworkLobbyUIManager.Instance.OnClickReady();
        Engine.RunFrames(3);
        Assert.Equal("PoolDay", SceneManager.GetActiveScene().name);
        copy.Await(l => l.StartsWith("HUD/_teamSelectionPanel"));
        return guest;
    }

    [Fact]
    public void ASecondCopyFindsTheHostJoinsIsHurtByItsShotAndLeaves()
    {
        using (var copy = Copy())
        {
            string guest = Join(copy);
            RoomController.Instance.RoomHud.Click_PauseMenu_CounterButton();
            // The two take opposite sides and run 150 frames each before both spawn.
            copy.Type("call RoomUI.Click_PauseMenu_TeroristButton");
            Engine.RunFrames(150);
            copy.Type("frames 150");
            RoomController.Instance.Click_SpawnPlayerButton();
            copy.Type("call RoomController.Click_SpawnPlayerButton");
            // Five rounds of 30 frames, host then copy, run after the spawns.
            for (int i = 0; i < 5; i++)
            {
                Engine.RunFrames(30);
                copy.Type("frames 30");
            }

            Vector3 from = RoomController.Instance.ourPlayer.transform.position;
            Vector3 to = GameNetworkManager.Instance.PlayerList.First(p => !p.IsLocal).transform.position;
            // The Mouse X value is the heading to the guest in degrees, measured by Atan2 from +z
            // towards +x, divided by the look sensitivity. A guest 1 to the right and 1 ahead
            // gives 45 degrees, so a sensitivity of 2 gives an axis of 22.5. The turn is held for
            // one frame, then Fire1 for one frame.
            CF2Input.SetAxis("Mouse X", (float)(System.Math.Atan2(to.x - from.x, to.z - from.z) * 180.0 / System.Math.PI) / PlayerPrefsStore.LookSensitivity);
            Engine.RunFrames(1);
            CF2Input.SetAxis("Mouse X", 0f);
            CF2Input.SetAxis("Fire1", 1f);
            Engine.RunFrames(1);
            CF2Input.SetAxis("Fire1", 0f);
            Engine.RunFrames(3);
            // "HUD/HPText: " is 12 characters, so Substring(12) is the guest's HP; the wait ends
            // once it is under 100.
            copy.Await(l => l.StartsWith("HUD/HPText: ") && int.Parse(l.Substring(12)) < 100);

            copy.Type("call GameNetworkManager.LeaveRoom");
            // The host waits up to 100 frames, 20 ms apart, for the "<guest>LeftRoom" notice in
            // its feed.
            for (int i = 0; i < 100 && !Object.FindObjectsOfType<TMPro.TextMeshProUGUI>().Any(t => t.text.Contains(guest + "LeftRoom")); i++)
            {
                System.Threading.Thread.Sleep(20);
                Engine.RunFrame();
            }
            Assert.Contains(Object.FindObjectsOfType<TMPro.TextMeshProUGUI>(), t => t.text.Contains(guest + "LeftRoom"));
            GameNetworkManager.Instance.LeaveRoom();
            Engine.RunFrames(3);
        }
    }

    [Fact]
    public void AJoinedCopyWhoseHostLeavesGoesBackToItsMenu()
    {
        using (var copy = Copy())
        {
            Join(copy);
            GameNetworkManager.Instance.LeaveRoom();
            Engine.RunFrames(3);
            // The copy must print the MainMenu scene line once its host has left.
            copy.Await(l => l.StartsWith("--- scene MainMenu"));
        }
    }

    [Fact]
    public void AJoinerWhoseHostStopsHostingAndOneSearchingAfterTheGameBeganGetANewMenu()
    {
        // A copy back on the splash has loaded the offline scene; the new menu's shop shows its weapons.
        using (var copy = Copy())
        {
            // 70 frames carry the copy past its splash before it searches.
            copy.Type("frames 70");
            Search(copy);
            copy.Await(l => l.StartsWith("LobbyCanvas/LobbyPanel: ") && l.Contains("|"));
            NetworkLobbyUIManager.Instance.Disconnect();
            Engine.RunFrames(3);
            // When the host stops hosting, the joined copy returns to its splash, and its shop
            // must then list its weapons.
            copy.Await(l => l == "Canvas/SplashPanel");
            copy.Type("call MainMenuPanel.Click_WeaponShop");
            copy.Await(l => l == "Canvas/WeaponPanel: AK47 | M4 | M4 Cash | AWP Gold");

            // The host now starts a game before the copy searches again; the copy must end on its
            // splash with no exception printed, while the host stays on PoolDay.
            LanPanel().HostButton();
            Engine.RunFrames(3);
            NetworkLobbyUIManager.Instance.OnClickReady();
            Engine.RunFrames(3);
            Search(copy);
            copy.Await(l => l == "Canvas/SplashPanel");
            Assert.DoesNotContain(copy.Type("frames 3"), l => l.StartsWith("Exception: "));
            Assert.Equal("PoolDay", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void OnTheLanTheBombPackageOwnerTravelsThroughThePlayersRelay()
    {
        HostAndReady();
        new GameObject("Package");
        // The holder id 7 and the object's name go through the players' relay; one frame later the
        // object is gone and the bomb holder is 7.
        GameNetworkManager.Instance.SetPackageOwner(7, "Package");
        Engine.RunFrame();
        Assert.Null(GameObject.Find("Package"));
        Assert.Equal(7, PlayerPrefsStore.BombHolderId);
    }
}
