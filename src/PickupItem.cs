using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(PhotonView))]
public class PickupItem : Photon.MonoBehaviour, IViewSerializable
{
    /// <summary>If true, the item is picked up when a collider with an own PhotonView enters its trigger.</summary>
    public bool PickupOnTrigger = false;

    /// <summary>True if the last pickup of this item was done by the local client.</summary>
    public bool PickupIsMine = false;

    /// <summary>Seconds until the item becomes visible again after it was picked up.</summary>
    /// <remarks>
    /// 0 or less means no respawn timer is started on pickup.
    /// </remarks>
    public float SecondsBeforeRespawn = 2f;

    /// <summary>Custom listener object that gets called when the object is picked up.</summary>
    /// <remarks>
    /// The field must be set to a MonoBehaviour that implements method OnPickedUp(PickupItem) to have effect.
    /// Leave empty to skip custom callbacks.
    /// </remarks>
    public MonoBehaviour OnPickedUpCall;

    /// <summary>True while a pickup RPC was sent by this client and is not yet confirmed.</summary>
    public bool SentPickup;

    /// <summary>Network time at which the item respawns, 0 if no respawn is pending.</summary>
    public double TimeOfRespawn;

    /// <summary>Main list of disabled items. Typically inactive items get added and when their timer says they respawn, remove from list.</summary>
    public static HashSet<PickupItem> DisabledPickupItems = new HashSet<PickupItem>();

    public int PickupViewId
    {
        get { return View.viewID; }
    }


    //Communication calls/methods//////////////////////////////////////////////////////////////////////////////


    #region Communication calls

    /// <summary>Picks up the item when collider is hit, if PickupOnTrigger is true.\n</summary>
    public void OnTriggerEnter(Collider other)
    {
        PhotonView view = other.GetComponent<PhotonView>();
        // Only a collider whose PhotonView is owned by this client triggers a pickup, so each
        // client sends a pickup only for its own objects.
        if (this.PickupOnTrigger && view != null && view.isMine)
        {
            this.Pickup();
        }
    }

    public void OnPhotonSerializeView(PhotonSerializeStream stream, PhotonMessageInfo info)
    {
        // The position is written only for items without a respawn delay.
        if (stream.isWriting && this.SecondsBeforeRespawn <= 0f)
        {
            stream.SendNext(this.gameObject.transform.position);
        }
        else if (!stream.isWriting)
        {
            Vector3 lastIncomingPosition = (Vector3)stream.ReceiveNext();
            this.gameObject.transform.position = lastIncomingPosition;
        }
    }


    /// <summary>Sends an RPC to all clients via the server, which makes the item get picked up.\n</summary>
    public void Pickup()
    {
        if (this.SentPickup)
        {
            return;     // skip sending more pickups until the original pickup-RPC returned
        }

        this.SentPickup = true;
        this.View.RPC("PunPickup", EventTarget.AllViaServer, new object[0]);
    }


    /// <summary>
    /// Only the holder sends this. Every client then shows the item again at newPosition.
    /// </summary>
    public void Drop(Vector3 newPosition)
    {
        if (this.PickupIsMine)
        {
            this.View.RPC("PunRespawn", EventTarget.AllViaServer, newPosition);
        }
    }


    /// <summary>Drops the item by sending the respawn RPC to all clients, if it was picked up by this client.\n</summary>
    public void Drop()
    {
        if (this.PickupIsMine)
        {
            View.RPC("PunRespawn", EventTarget.AllViaServer, new object[0]);
        }
    }


    /// <summary>Called via RPC, this makes the item disappear and invokes the respawn.\n</summary>
    /// <remarks>
    /// Inactive items ignore the call.
    /// </remarks>
    [Rpc]
    public void PunPickup(PhotonMessageInfo msgInfo)
    {
        // The confirmation is handled before the inactive check, so SentPickup is cleared even
        // when the pickup is ignored. Otherwise later Pickup calls would stay blocked.
        if (msgInfo.Sender.IsLocal)
        {
            this.SentPickup = false;    // this is the confirmation by the server that the RPC arrived
        }

        if (!ObjectActivity.GetActive(gameObject))
        {
            Debug.Log("Ignored PU RPC, cause item is inactive. " + gameObject + " SecondsBeforeRespawn: " + SecondsBeforeRespawn + " TimeOfRespawn: " + TimeOfRespawn + " respawn in future: " + (TimeOfRespawn > NetworkClient2.time));
            return;
        }

        // Each accepted pickup overwrites ownership, and only the holder may send a Drop.
        this.PickupIsMine = msgInfo.Sender.IsLocal;

        if (this.OnPickedUpCall != null)
        {
            this.OnPickedUpCall.SendMessage("OnPickedUp", this);
        }

        if (this.SecondsBeforeRespawn <= 0)
        {
            // With no positive delay, no timer is queued. The item comes back only through a
            // PunRespawn RPC, such as one sent by Drop.
            this.HideAndQueueRespawnNow(0f);
        }
        else
        {
            // calculate how long this item will be disabled (respawn)
            double timePassed = NetworkClient2.time - msgInfo.SentTime;
            // Example: with a 2 s delay and an RPC that arrived 0.5 s after sending, the item
            // stays hidden for 1.5 s here. If the delay has already passed, this client never
            // hides the item.
            double timeUntilRespawn = this.SecondsBeforeRespawn - timePassed;

            // in this client, the item can activate in the specified delay
            if (timeUntilRespawn > 0)
            {
                this.HideAndQueueRespawnNow((float)timeUntilRespawn);
            }
        }
    }

    /// <summary>Called via RPC or timer, this activates the item again.</summary>
    [Rpc]
    internal void PunRespawn()
    {
        // Removing an item that is not in the set has no effect, so this is fine for an item that
        // was never hidden.
        PickupItem.DisabledPickupItems.Remove(this);
        TimeOfRespawn = 0;
        PickupIsMine = false;
        if (gameObject != null) gameObject.SetActive(true);
    }

    [Rpc]
    internal void PunRespawn(Vector3 newPosition)
    {
        Debug.Log("PunRespawn with Position.");
        PunRespawn();
        gameObject.transform.position = newPosition;
    }



    #endregion Communication calls



    #region Private Methods

    #region PUN SPAWN/DESPAWN Pickupable

    internal void HideAndQueueRespawnNow(float timeUntilRespawn)
    {
        gameObject.SetActive(false);
        PickupItem.DisabledPickupItems.Add(this);

        // A value of 0 means no timed respawn is pending on this client.
        TimeOfRespawn = 0;
        if (timeUntilRespawn > 0f)
        {
            TimeOfRespawn = NetworkClient2.time + timeUntilRespawn;
            Invoke("PunRespawn", timeUntilRespawn);
        }
    }


    #endregion PUN SPAWN/DESPAWN Pickupable

    #endregion Private Methods
}
