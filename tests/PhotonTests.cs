using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using Xunit;

public class PhotonTests : Stage
{
    /// <summary>Records the Photon messages that reach it, in both forms (with and without the parameter).</summary>
    class Listener : MonoBehaviour
    {
        public readonly List<string> Calls = new List<string>();
        void OnCreatedRoom() => Calls.Add("created");
        void OnJoinedRoom() => Calls.Add("joined");
        void OnLeftRoom() => Calls.Add("left");
        void OnPhotonCustomRoomPropertiesChanged() => Calls.Add("props");
        void OnPhotonPlayerConnected(NetworkPlayerRef player) => Calls.Add("+" + player.NickName);
        void OnPhotonJoinRoomFailed(object[] codeAndMessage) => Calls.Add("failed " + codeAndMessage[0]);
    }

    static void Run(System.Action action)
    {
        action();
        Engine.RunFrames(5);
    }

    static Listener Connect(string room)
    {
        Run(NetworkClient2.Disconnect);
        Listener listener = new GameObject("menu").AddComponent<Listener>();
        NetworkClient2.Connect(typeof(Listener));
        Run(() => NetworkClient2.ConnectUsingSettings("1"));
        Assert.True(NetworkClient2.IsReady2);
        Run(() => NetworkClient2.JoinOrCreateRoom(room, new RoomOptions { Stage = 2, Properties = new Hashtable { { "MapName", "Dust" } } }, null));
        return listener;
    }

    [Fact]
    public void RoomIsCreatedListedJoinedAndLeftWithItsProperties()
    {
        Listener menu = Connect("list-test");
        GameRoom room = NetworkClient2.Room;
        Assert.True(room.IsOpen && room.IsVisible && NetworkClient2.DefaultRoundActive);
        room.SetCustomProperties(new Hashtable { { "Round", 2 } }, null, false);
        NetworkClient2.networkingPeer.AddPlayer("list-test", "bot");
        Run(() => NetworkClient2.LeaveRoom());
        Assert.Null(NetworkClient2.Room);
        RoomDescriptor listed = NetworkClient2.GetRoomList().Single(r => r.Name == "list-test");
        Assert.Equal(new object[] { 1, 2, "Dust", 2 }, new[] { listed.PlayerCount, listed.MaxPlayers, listed.CustomProperties["MapName"], listed.CustomProperties["Round"] });
        Run(() => NetworkClient2.JoinRoom("list-test"));
        Assert.Equal("Dust", NetworkClient2.Room.CustomProperties["MapName"]);
        Assert.Equal(2, NetworkClient2.Room.PlayerCount);
        Assert.Equal(new[] { "created", "joined", "props", "+bot", "left", "joined" }, menu.Calls);
    }

    [Fact]
    public void JoiningAFullClosedOrMissingRoomFailsWithItsReturnCode()
    {
        Listener menu = Connect("closed-test");
        NetworkClient2.networkingPeer.AddPlayer("closed-test", "bot");
        NetworkClient2.Room.IsOpen = false;
        Run(() => NetworkClient2.LeaveRoom());
        Run(() => NetworkClient2.JoinOrCreateRoom("full-test", null, null));
        NetworkClient2.networkingPeer.AddPlayer("full-test", "bot");
        NetworkClient2.Room.MaxPlayers = 2;
        Run(() => NetworkClient2.LeaveRoom());
        NetworkClient2.networkingPeer.AddPlayer("full-test", "bot2");
        foreach (string name in new[] { "closed-test", "full-test", "no-such-room" })
        {
            Run(() => NetworkClient2.JoinRoom(name));
        }
        Assert.Null(NetworkClient2.Room);
        Assert.Equal(new[] { 32764, 32765, ReturnCodes.GameNotFound }.Select(c => "failed " + c), menu.Calls.Where(c => c.StartsWith("failed")));
    }

    [Fact]
    public void PickupRpcComesBackFromTheServerAndDropRespawnsTheItemWhereGiven()
    {
        Connect("pickup-test");
        GameObject go = new GameObject("item");
        go.AddComponent<PhotonView>().viewID = 7;
        PickupItem item = go.AddComponent<PickupItem>();
        item.SecondsBeforeRespawn = 0f;
        item.Pickup();
        Assert.True(go.activeSelf && item.SentPickup);
        Engine.RunFrames(5);
        Assert.False(go.activeSelf);
        Assert.True(item.PickupIsMine && !item.SentPickup);
        Run(() => item.Drop(new Vector3(1, 2, 3)));
        Assert.True(go.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), go.transform.position);
    }

    [Fact]
    public void InstantiatedViewsAreMineAndTheAllocatorsRpcMakesACopyWithTheNewId()
    {
        Connect("spawn-test");
        GameObject prefab = new GameObject("Crate");
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<OnClickDestroy>();
        NetworkClient2.PrefabCache["Crate"] = prefab;
        PhotonView view = NetworkClient2.Instantiate("Crate", Vector3.one, Quaternion.identity, 0).GetComponent<PhotonView>();
        Assert.Same(view, PhotonView.Find(view.viewID));
        Assert.True(view.isMine && view.ownerId == NetworkClient2.Player.ID && prefab.GetComponent<PhotonView>().viewID == 0);
        ManualPhotonViewAllocator allocator = view.gameObject.AddComponent<ManualPhotonViewAllocator>();
        allocator.Prefab = prefab;
        allocator.AllocateManualPhotonView();
        Assert.True(PhotonView.Find(view.viewID + 1).GetComponent<OnClickDestroy>().DestroyByRpc);
    }

    [Fact]
    public void OfflineTheRoomIsEnteredAtOnceAndRpcsRunAtOnce()
    {
        Listener menu = Connect("offline-test");
        NetworkClient2.MAAJGLKNJLL();
        NetworkClient2.HCPKBNDLFPN = true;
        NetworkClient2.JoinOrCreateRoom("solo", null, null);
        GameObject go = new GameObject("item");
        go.AddComponent<PhotonView>().viewID = 8;
        go.AddComponent<PickupItem>().Pickup();
        Assert.False(go.activeSelf);
        Assert.Empty(NetworkClient2.GetRoomList());
        Assert.Equal(new[] { "created", "joined", "created", "joined" }, menu.Calls);
    }
}
