/*
 * Bridges the game's network interface to a Photon-style client: game calls become RPCs on one
 * shared view, and incoming RPCs and room callbacks are handed to delegates held in
 * ConnectionState and PlayerEvents. Those two delegate sets must be assigned before messages
 * arrive, since the handlers read them on receipt. Bomb events go to every client including the
 * sender, so the sender's own state also changes through its RPC handler. A few sends run only on
 * the master client. Shared float values are staged in syncValues, published as room custom
 * properties by StartSync and read back with GetSyncValue.
 */
using ExitGames.Client.Photon;
using System.Collections.Generic;
using UnityEngine;

public class NetworkManagerHandlerPhoton : Photon.MonoBehaviour, INetworkHandler, IBombListener
{
	/// <summary>
	/// Targets only the client owning playerId; the TeamSide goes as its int value and
	/// RPC_ForceTeamChange hands that int on.
	/// </summary>
	public void ForceTeamChange(int playerId, TeamSide team)
	{
		base.View.RPC("RPC_ForceTeamChange", NetworkPlayerRef.Find(playerId), new object[]
		{
			(int)team
		});
	}

	public void OnBombDefused()
	{
		// The local id is attached so every receiver, the sender included, learns who defused.
		base.View.RPC("RPC_OnBombDefused", EventTarget.All, new object[]
		{
			this.LocalPlayerId
		});
	}

	public double ServerTimestamp
	{
		get
		{
			return NetworkClient2.Time;
		}
	}

	[Rpc]
	private void RPC_OnBombExploded()
	{
		if (this.ConnectionState.Scores != null)
		{
			this.ConnectionState.Scores();
			return;
		}
		Debug.LogError("Error in RPC_OnBombExploded. OnBombExploded is null.");
	}

	public void OnBombDefuseCancel()
	{
		base.View.RPC("RPC_OnBombDefuseCancel", EventTarget.All, new object[0]);
	}

	public void SetC4Owner(int playerId)
	{
		base.View.RPC("RPC_SetC4Owner", EventTarget.All, new object[]
		{
			playerId
		});
	}

	public void StartSync()
	{
		NetworkClient2.Room.SetCustomProperties(this.syncValues, null, false);
	}

	[Rpc]
	private void RPC_OnBombDefuseStart()
	{
		if (this.ConnectionState.Queue != null)
		{
			this.ConnectionState.Queue();
			return;
		}
		Debug.LogError("Error in RPC_OnBombDefuseStart. OnBombDefuseStart is null.");
	}

	[Rpc]
	private void RPC_ChangePlayerTeam(int playerId, int team)
	{
		if (this.PlayerEvents.Buffer != null)
		{
			this.PlayerEvents.Buffer(playerId, team);
			return;
		}
		Debug.LogError("Error in OnPhotonPlayerConnected. OnPlayerJoinTeam is null.");
	}

	[Rpc]
	private void RPC_OnBombPlanted(int playerId)
	{
		if (this.ConnectionState.Hosts != null)
		{
			this.ConnectionState.Hosts(playerId);
			return;
		}
		Debug.LogError("Error in RPC_OnBombPlanted. OnBombPlanted is null.");
	}

	public bool IsReady
	{
		get
		{
			// While false, incoming messages are held rather than dispatched, so RPCs received
			// during loading are not lost.
			return NetworkClient2.IsMessageQueueRunning;
		}
		set
		{
			NetworkClient2.IsMessageQueueRunning = value;
		}
	}

	public void DestroyInNetwork(GameObject target)
	{
		NetworkClient2.Destroy(target);
	}

	public void SetPackageOwner(int playerId, string ownerName)
	{
		base.View.RPC("RPC_SetBombOwner", EventTarget.All, new object[]
		{
			playerId,
			ownerName
		});
	}

	public void DistributePing()
	{
		if (this.PlayerEvents.Channel != null)
		{
			// The local handler is fed directly because the RPC below targets Others only; both
			// use the same id and ping values.
			this.PlayerEvents.Channel(NetworkClient2.Player.ID, NetworkClient2.GetPing());
		}
		else
		{
			Debug.LogError("Error in DistributePing. UpdatePingTargetPlayer is null.");
		}
		base.View.RPC("RPC_UpdatePingTargetPlayer", EventTarget.Others, new object[]
		{
			NetworkClient2.Player.ID,
			NetworkClient2.GetPing()
		});
	}

	public void FreezeStart(float duration)
	{
		// Non-master callers silently do nothing, so only the master starts the freeze;
		// AllViaServer routes it through the server so every client, the master included, receives
		// it in the same order.
		if (this.IsMasterActive)
		{
			base.View.RPC("RPC_FreezeStart", EventTarget.AllViaServer, new object[]
			{
				duration
			});
		}
	}

	public void DistributeDefuseInfo(int playerId, bool isDefusing, float[] defuseData)
	{
		// Master-only and sent to one player, letting the master hand its defuse state to that
		// client.
		if (NetworkClient2.isMasterClient)
		{
			base.View.RPC("RPC_DistributeDefuseInfo", NetworkPlayerRef.Find(playerId), new object[]
			{
				isDefusing,
				defuseData
			});
		}
	}

	public int PlayerCount
	{
		get
		{
			return NetworkClient2.Room.MaxPlayers;
		}
	}

	public void OnPlayerJoinTeam(PayloadNode node)
	{
		// Sent to Others only; the kind is cast to int for transport and arrives as the team
		// argument of RPC_ChangePlayerTeam.
		base.View.RPC("RPC_ChangePlayerTeam", EventTarget.Others, new object[]
		{
			node.CurrentPayload.Id,
			(int)node.CurrentPayload.Kind
		});
	}

	public string LocalPlayerName
	{
		get
		{
			return NetworkClient2.PlayerName;
		}
		set
		{
			NetworkClient2.PlayerName = value;
		}
	}

	public NetworkManagerDelegate.NetworkManagerConfig PlayerEvents { get; set; }

	public IPlayerControl SpawnPlayer(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		// Only the prefab name crosses the network, so every client must resolve the same name;
		// the spawned object must carry an IPlayerControl or null is returned.
		return NetworkClient2.Instantiate(prefab.name, position, rotation, 0).GetComponent<IPlayerControl>();
	}

	public NetworkManagerDelegate.NetworkManagerState ConnectionState { get; set; }

	public void RoundEnd(TeamSide winner)
	{
		base.View.RPC("RPC_RoundEnd", EventTarget.Others, new object[]
		{
			(int)winner
		});
	}

	public int CurrentPlayerNumber
	{
		get
		{
			return NetworkClient2.GetPing();
		}
	}

	private void OnPhotonPlayerConnected(NetworkPlayerRef newPlayer)
	{
		if (this.PlayerEvents.Endpoint != null)
		{
			// The remote player is wrapped with a zero last argument and false first flag, the
			// same shape Start uses for the local player.
			this.PlayerEvents.Endpoint(new NetworkPlayer(false, newPlayer.IsMasterClient, newPlayer.ID, newPlayer.NickName, 0));
			return;
		}
		Debug.LogError("Error in OnPhotonPlayerConnected. OnPlayerConnected is null.");
	}

	[Rpc]
	private void RPC_OnBombPlantCancel()
	{
		if (this.ConnectionState.Rooms != null)
		{
			this.ConnectionState.Rooms();
			return;
		}
		Debug.LogError("Error in RPC_OnBombPlantCancel. OnBombPlantCancel is null.");
	}

	public void OnBombPlantStart()
	{
		base.View.RPC("RPC_OnBombPlantStart", EventTarget.All, new object[0]);
	}

	[Rpc]
	private void RPC_OnBombPlantStart()
	{
		if (this.ConnectionState.Players != null)
		{
			this.ConnectionState.Players();
			return;
		}
		Debug.LogError("Error in RPC_OnBombPlantStart. OnBombPlantStart is null.");
	}

	public void LeaveRoom()
	{
		NetworkClient2.LeaveRoom();
	}

	[Rpc]
	private void RPC_UpdatePingTargetPlayer(int playerId, int ping)
	{
		if (this.PlayerEvents.Channel != null)
		{
			this.PlayerEvents.Channel(playerId, ping);
			return;
		}
		Debug.LogError("Error in OnPhotonPlayerConnected. OnCriStrikePlayerConnected is null.");
	}

	[Rpc]
	private void RPC_SetC4Owner(int playerId)
	{
		this.ConnectionState.Retries(playerId);
	}

	private void Awake()
	{
		// A fixed view id makes this component's view match on every client, so RPCs sent by name
		// reach the same handler everywhere.
		NetworkClient2.CacheSendMonoMessageTargets(base.GetType());
		base.View.ViewId = 100;
	}

	private void Start()
	{
		NetworkClient2.PlayerName = PlayerProfile.Instance.PlayerName;
		// The local player is reported through the same handler as remote joins, so listeners
		// treat it like any newcomer.
		this.PlayerEvents.Endpoint(new NetworkPlayer(false, NetworkClient2.Player.IsMasterClient, NetworkClient2.Player.ID, NetworkClient2.Player.NickName, 0));
		// Only the master client starts the game session; other clients wait for its RPCs.
		if (NetworkClient2.isMasterClient)
		{
			if (this.PlayerEvents.Session != null)
			{
				this.PlayerEvents.Session();
				return;
			}
			Debug.LogError("Error in Start. OnMasterStartGame is null");
		}
	}

	[Rpc]
	private void RPC_OnBombDefused(int playerId)
	{
		if (this.ConnectionState.Clock != null)
		{
			this.ConnectionState.Clock(playerId);
			return;
		}
		Debug.LogError("Error in RPC_OnBombDefused. OnBombDefused is null.");
	}

	[Rpc]
	public void RPC_ForceTeamChange(int team)
	{
		if (this.PlayerEvents.Timeouts != null)
		{
			this.PlayerEvents.Timeouts(team);
			return;
		}
		Debug.LogError("Error in RPC_OnBombExploded. OnBombExploded is null.");
	}

	[Rpc]
	private void RPC_OnBombDefuseCancel()
	{
		if (this.ConnectionState.Peers != null)
		{
			this.ConnectionState.Peers();
			return;
		}
		Debug.LogError("Error in RPC_OnBombDefuseCancel. OnBombDefuseCancel is null.");
	}

	public string ServerRegion
	{
		get
		{
			return NetworkClient2.Room.Name;
		}
	}

	public float GetSyncValue(string key)
	{
		// The stored value must be a boxed float, otherwise the cast throws InvalidCastException.
		return (float)NetworkClient2.Room.CustomProperties[key];
	}

	[Rpc]
	private void RPC_RoundEnd(int winner)
	{
		if (this.PlayerEvents.Lobby != null)
		{
			// The int sent by RoundEnd is cast back to TeamSide here.
			this.PlayerEvents.Lobby((TeamSide)winner);
			return;
		}
		Debug.LogError("Error in RPC_RoundEnd. OnCriStrikePlayerConnected is null.");
	}

	public void DistributePlayerStats(int playerId, Dictionary<int, string> names, Dictionary<int, int> values)
	{
		// Master-only; sends the stats tables just to the player whose id is given, leaving other
		// clients untouched.
		if (NetworkClient2.isMasterClient)
		{
			base.View.RPC("RPC_UpdatePlayerStatsForNewPlayer", NetworkPlayerRef.Find(playerId), new object[]
			{
				names,
				values
			});
		}
	}

	public void OnBombDefuseStart()
	{
		base.View.RPC("RPC_OnBombDefuseStart", EventTarget.All, new object[0]);
	}

	public int LocalPlayerId
	{
		get
		{
			return NetworkClient2.Player.ID;
		}
	}

	[Rpc]
	private void RPC_DistributeDefuseInfo(bool isDefusing, float[] defuseData)
	{
		this.ConnectionState.Auth(isDefusing, defuseData);
	}

	public void OnBombPlanted()
	{
		base.View.RPC("RPC_OnBombPlanted", EventTarget.All, new object[]
		{
			this.LocalPlayerId
		});
	}

	public bool IsMasterActive
	{
		get
		{
			return NetworkClient2.isMasterClient;
		}
	}

	[Rpc]
	public void RPC_FreezeStart(float duration)
	{
		this.PlayerEvents.Rules(duration);
	}

	[Rpc]
	private void RPC_SetBombOwner(int playerId, string ownerName)
	{
		this.ConnectionState.Input(playerId, ownerName);
	}

	public void Disconnect()
	{
		NetworkClient2.Disconnect();
	}

	public GameObject InstantiateInNetwork(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		return NetworkClient2.Instantiate(prefab.name, position, rotation, 0);
	}

	[Rpc]
	private void RPC_UpdatePlayerStatsForNewPlayer(Dictionary<int, string> names, Dictionary<int, int> values)
	{
		if (this.PlayerEvents.Reconnect != null)
		{
			this.PlayerEvents.Reconnect(names, values);
			return;
		}
		Debug.LogError("Error in OnPhotonPlayerConnected. OnCriStrikePlayerConnected is null.");
	}

	public void ChangePlayerSight(int playerId, bool isVisible)
	{
		base.View.RPC("RPC_ChangeSight", EventTarget.Others, new object[]
		{
			playerId,
			isVisible
		});
		// The local minimap is updated directly because the RPC above reaches other clients only;
		// the local actor id stands in for the sender id that receivers get from info.
		MinimapManager.Instance.ChangePlayerSight(playerId, isVisible, GameNetworkManager.Instance.LocalActorId);
	}

	public bool IsInRoom
	{
		get
		{
			return NetworkClient2.InRoom;
		}
	}

	public void OnBombPlantCancel()
	{
		base.View.RPC("RPC_OnBombPlantCancel", EventTarget.All, new object[0]);
	}

	[Rpc]
	public void RPC_ChangeSight(int playerId, bool isVisible, PhotonMessageInfo info)
	{
		// A sight change is applied only for players on a different team from the local player;
		// same-team players are left as they are.
		if (PlayerStatManager.Instance.Find(playerId).PlayerTeamValue != PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue)
		{
			MinimapManager.Instance.ChangePlayerSight(playerId, isVisible, info.Sender.ID);
		}
	}

	public void SetSyncValue(string key, float value)
	{
		// Values are staged locally and nothing is sent until StartSync; call ClearSync before
		// staging a new set so keys from the last set do not linger.
		this.syncValues.Add(key, value);
	}

	public void OnBombExploded()
	{
		if (this.IsMasterActive)
		{
			base.View.RPC("RPC_OnBombExploded", EventTarget.All, new object[0]);
		}
	}

	private void OnPhotonPlayerDisconnected(NetworkPlayerRef otherPlayer)
	{
		if (this.PlayerEvents.Profile != null)
		{
			this.PlayerEvents.Profile(new NetworkPlayer(false, otherPlayer.IsMasterClient, otherPlayer.ID, otherPlayer.NickName, 0));
			return;
		}
		Debug.LogError("Error in OnPhotonPlayerDisconnected. OnPlayerDisconnected is null.");
	}

	public void ClearSync()
	{
		this.syncValues.Clear();
	}

	private void OnPhotonCustomRoomPropertiesChanged()
	{
		// Fires after a StartSync publish, letting listeners re-read values through GetSyncValue.
		this.PlayerEvents.Connection();
	}

	/// <summary>
	/// Staging table shared by SetSyncValue, ClearSync and StartSync; it holds only what this
	/// client staged, while GetSyncValue reads the room's copy.
	/// </summary>
	private Hashtable syncValues = new Hashtable();
}
