/*
 * Connects one networked player object to the network layer. Public calls such as fire, damage,
 * reload, respawn and weapon change are sent as RPCs, and each receiving RPC passes its arguments
 * to the matching delegate held in Team, logging an error when that delegate is unset. The
 * controlling client streams its position, an aim point and a movement state through
 * OnPhotonSerializeView. Remote copies push each received position into a 20-entry buffer, newest
 * first, and Update replays that buffer 0.37 seconds behind server time so motion stays smooth
 * between packets.
 */
using UnityEngine;
public class PlayerNetworkHandlerPhoton : Photon.MonoBehaviour, IPlayerControl, IPlayerInfo
{
    /// <summary>
    /// One received sample of the remote player; Timestamp is the sender's send time in seconds,
    /// which InterpolateRemote compares against server time.
    /// </summary>
    internal struct StateSnapshot
    {
        internal double Timestamp;
        internal Vector3 Position;
        internal Quaternion Rotation;
    }

    [SerializeField]
    private PlayerNetwork _playerNetwork;
    [SerializeField]
    private FPSController _fpsController;
    public int Score
    {
        get
        {
            return this._inGameID;
        }
        set
        {
            this._inGameID = value;
        }
    }
    public Transform WeaponTransform
    {
        get
        {
            return this._transformToVisualUpdates;
        }
        set
        {
            this._transformToVisualUpdates = value;
        }
    }
    private Vector3 _receivedPosition = Vector3.zero;
    /// <summary>
    /// History ordered newest at index 0; each received sample shifts older entries toward the end
    /// and drops the one at index 19.
    /// </summary>
    private PlayerNetworkHandlerPhoton.StateSnapshot[] _snapshots = new PlayerNetworkHandlerPhoton.StateSnapshot[20];
    private int _inGameID;
    private bool _isTakingKinematicSnapshots = false;
    private Transform _transformToSnapshot;
    private Transform _transformToVisualUpdates;
    private Vector3 _position;
    private PlayerNetworkDelegate.PlayerNetworkConfig _onPlayerNetworkDelegate;
    /// <summary>
    /// Number of filled entries in _snapshots, capped at the array length; InterpolateRemote
    /// searches only this many.
    /// </summary>
    private int _snapshotCount = 0;
    private int _remoteMovementState = 0;
    private float _distanceToLatest;
    public bool IsReady
    {
        get
        {
            return this._isTakingKinematicSnapshots;
        }
        set
        {
            this._isTakingKinematicSnapshots = value;
        }
    }
    public Transform CameraTransform
    {
        get
        {
            return this._transformToSnapshot;
        }
        set
        {
            this._transformToSnapshot = value;
        }
    }
    public Vector3 SpawnPosition
    {
        get
        {
            return this._position;
        }
        set
        {
            this._position = value;
        }
    }
    public int Health
    {
        get
        {
            return this._remoteMovementState;
        }
    }
    public PlayerNetworkDelegate.PlayerNetworkConfig Team
    {
        get
        {
            return this._onPlayerNetworkDelegate;
        }
        set
        {
            this._onPlayerNetworkDelegate = value;
        }
    }
    public bool IsScoped
    {
        get
        {
            return NetworkClient2.isMasterClient;
        }
    }
    public bool IsAlive
    {
        get
        {
            if (this.View == null)
            {
                return false;
            }
            if (this.View.Owner == null)
            {
                return false;
            }
            return true;
        }
    }
    public bool IsGrounded
    {
        get
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // destroyed handler reports false instead of reading View.
            if (this == null)
            {
                return false;
            }
            return this.View.AmController;
        }
    }
    public string PlayerName2
    {
        get
        {
            return this.View.Owner.DisplayName;
        }
    }
    private void Awake()
    {
        // Caches the owner's actor number and defaults the interpolated transform to this object's
        // own transform; assigning WeaponTransform later changes which transform remote positions
        // move.
        this.Score = this.View.Owner.ActorNumber;
        this.WeaponTransform = base.transform;
    }
    private void Start()
    {
        this._playerNetwork.Init(true);
    }
    private void Update()
    {
        // Only copies this client does not control are moved from snapshots, since the controlling
        // client drives its own transform.
        if (!this.IsGrounded)
        {
            this.InterpolateRemote();
        }
    }

    private void InterpolateRemote()
    {
        this._distanceToLatest = Vector3.Distance(this.WeaponTransform.position, this._snapshots[0].Position);
        double now = NetworkClient2.ServerTimeSeconds;
        // Example: with server time 10.00 the render time is 9.63; with samples at 9.70, 9.65 and
        // 9.60 the loop stops at 9.60, newer is 9.65, span is 0.05 and t is 0.03 / 0.05 = 0.6.
        double renderTime = now - 0.37;
        // If even the newest sample is at or before the render time, there is nothing newer to
        // blend toward, so the code skips to snapping onto the newest position.
        if (this._snapshots[0].Timestamp > renderTime)
        {
            for (int i = 0; i < this._snapshotCount; i++)
            {
                // Walks from newest to oldest to find the first sample at or before renderTime; if
                // none qualifies, the oldest filled sample is used.
                if (this._snapshots[i].Timestamp <= renderTime || i == this._snapshotCount - 1)
                {
                    // Index i - 1 is the sample just after renderTime; when the chosen index is 0,
                    // both ends are the same sample, span is zero and t stays 0.
                    PlayerNetworkHandlerPhoton.StateSnapshot newer = this._snapshots[Mathf.Max(i - 1, 0)];
                    PlayerNetworkHandlerPhoton.StateSnapshot older = this._snapshots[i];
                    double span = newer.Timestamp - older.Timestamp;
                    float t = 0f;
                    // Guards the division when two samples share almost the same send time.
                    if (span > 0.0001)
                    {
                        t = (float)((renderTime - older.Timestamp) / span);
                    }
                    // Vector3.Lerp clamps t to 0..1, so when even the oldest sample is after
                    // renderTime, t is negative and the result is that oldest position.
                    if (this.IsReady)
                    {
                        this.WeaponTransform.position = Vector3.Lerp(older.Position, newer.Position, t);
                    }
                    else
                    {
                        this.WeaponTransform.position = newer.Position;
                    }
                    return;
                }
            }
            // Reached only when _snapshotCount is zero, which leaves the transform where it is.
            return;
        }
        PlayerNetworkHandlerPhoton.StateSnapshot latest = this._snapshots[0];
        this.WeaponTransform.position = latest.Position;
    }

    [Rpc]
    private void RPC_KillPlayer(int attackerId, int encodedInfo)
    {
        if (this.Team.Turn != null)
        {
            this.Team.Turn(attackerId, encodedInfo);
            return;
        }
        Debug.LogError("Error in RPC_KillPlayer. KillPlayer is null");
    }
    
    [Rpc]
    private void RPC_PlayerReload()
    {
        if (this.Team.Inventory != null)
        {
            this.Team.Inventory();
            return;
        }
        Debug.LogError("Error in RPC_PlayerReload. PlayerReload is null");
    }
    
    [Rpc]
    private void RPC_ReceiveDamage(int encodedInfo)
    {
        if (this.Team.Chat != null)
        {
            this.Team.Chat(encodedInfo);
            return;
        }
        Debug.LogError("Error in RPC_ReceiveDamage. ReceiveDamage is null");
    }

    [Rpc]
    private void RPC_DamagePlayer(int attackerId, int encodedInfo)
    {
        if (this.Team.Scores != null)
        {
            this.Team.Scores(attackerId, encodedInfo);
        }
        else
        {
            Debug.LogError("Error in RPC_DamagePlayer. DamagePlayer is null");
        }
    }

    [Rpc]
    private void RPC_PlayerFire()
    {
        if (this.Team.Spawn != null)
        {
            this.Team.Spawn();
        }
        else
        {
            Debug.LogError("Error in RPC_PlayerFire. PlayerFire is null");
        }
    }
    
    /// <summary>
    /// RPCs are matched by the method name string, so renaming an RPC_ method needs the same change
    /// in its sender.
    /// </summary>
    public void PlayerFire()
    {
        this.View.RPC("RPC_PlayerFire", EventTarget.Others, new object[0]);
    }

    public void ReceiveDamage(int encodedInfo)
    {
        // Target All includes the sender, so the local handler runs as well as the remote ones.
        this.View.RPC("RPC_ReceiveDamage", EventTarget.All, new object[]
        {
            encodedInfo
        });
    }

    public void DamagePlayer(int attackerId, int encodedInfo)
    {
        // Only the master client runs RPC_DamagePlayer.
        this.View.RPC("RPC_DamagePlayer", EventTarget.MasterClient, new object[]
        {
            attackerId,
            encodedInfo
        });
    }

    public void PlayerReload()
    {
        this.View.RPC("RPC_PlayerReload", EventTarget.Others, new object[0]);
    }

    public void KillPlayer(int attackerId, int encodedInfo)
    {
        this.View.RPC("RPC_KillPlayer", EventTarget.All, new object[]
        {
            attackerId,
            encodedInfo
        });
    }

    [Rpc]
    private void RPC_PlayerRespawn()
    {
        if (this.Team.Profile != null)
        {
            this.Team.Profile();
        }
        else
        {
            Debug.LogError("Error in RPC_PlayerRespawn. PlayerRespawn is null");
        }
    }

    public void OnPlayerSpawn()
    {
        this.View.RPC("RPC_PlayerRespawn", EventTarget.Others, new object[0]);
    }

    public void DestroyItsComponents()
    {
    }
    
    public void ChangeWeapon(int weaponId, int skinId)
    {
        this.View.RPC("RPC_ChangeWeapon", EventTarget.Others, new object[]
        {
            weaponId,
            skinId
        });
    }

    [Rpc]
    private void RPC_ChangeWeapon(int weaponId, int skinId)
    {
        // This handler checks Team for null before reading its delegate.
        if (this.Team == null)
        {
            return;
        }
        if (this.Team.Team != null)
        {
            this.Team.Team(weaponId, skinId);
        }
        else
        {
            Debug.LogError("Error in RPC_ChangeWeapon. ChangeWeapon is null");
        }
    }

    private void OnPhotonSerializeView(PhotonSerializeStream streamo, PhotonMessageInfo info)
    {
        // Nothing is written or read until the player is spawned.
        if (!this._playerNetwork.IsSpawned)
        {
            return;
        }
        if (streamo.IsWriting)
        {
            if (!this.WeaponTransform)
            {
                return;
            }
            streamo.Write(this.WeaponTransform.position);
            // Sends a point 100 units along the camera's forward direction, which receivers store
            // in SpawnPosition.
            streamo.Write(this.CameraTransform.position + this.CameraTransform.forward * 100f);
            streamo.Write(this._fpsController.movementState);
            return;
        }
        // Reads must follow the write order above: position, aim point, then movement state,
        // because each value is cast to the type written in that slot.
        this._receivedPosition = (Vector3)streamo.Read();
        this.SpawnPosition = (Vector3)streamo.Read();
        this._remoteMovementState = (int)streamo.Read();
        // Shifts every entry one slot toward the end, overwriting the oldest, so index 0 is free
        // for the new sample.
        for (int I = this._snapshots.Length - 1; I >= 1; I--)
        {
            this._snapshots[I] = this._snapshots[I - 1];
        }
        // Rotation is left at its default; only the send time and position are recorded.
        PlayerNetworkHandlerPhoton.StateSnapshot snapshot = new PlayerNetworkHandlerPhoton.StateSnapshot
        {
            Timestamp = info.SentTime,
            Position = this._receivedPosition
        }; 
        this._snapshots[0] = snapshot;
        // The count grows by one per packet until it reaches 20, after which the buffer stays
        // full.
        this._snapshotCount = Mathf.Min(this._snapshotCount + 1, this._snapshots.Length);
    }
}
