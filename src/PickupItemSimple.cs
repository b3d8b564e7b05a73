/*
 * Lets a networked item be picked up on contact and reappear later. Pickup sends one RPC through
 * the server, and each receiver hides the item and schedules its own reactivation.
 */
using UnityEngine;

/// <summary>
/// Basic script for simple item pickup and respawn.
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class PickupItemSimple : Photon.MonoBehaviour
{
    public bool PickupOnCollide;

    /// <summary>
    /// Blocks further pickup RPCs from this client until PunPickupSimple clears it.
    /// </summary>
    public bool SentPickup;

    public float SecondsBeforeRespawn = 2.0f;

    public void OnTriggerEnter(Collider other)
    {
        PhotonView view = other.GetComponent<PhotonView>();
        if (this.PickupOnCollide && view != null && view.AmController)
        {
            this.Pickup();
        }
    }

    public void Pickup()
    {
        if (this.SentPickup)
        {
            return; // skip sending more pickup messages until the original/master instance respawned
        }

        this.SentPickup = true;
        this.View.RPC("PunPickupSimple", EventTarget.AllViaServer);
    }

    [Rpc]
    public void PunPickupSimple(PhotonMessageInfo info)
    {
        this.SentPickup = false;

        if (!ObjectActivity.IsActiveInHierarchy(this.gameObject))
        {
            Debug.Log("Ignored PU RPC, cause item is inactive. " + this.gameObject);
            return;
        }

        // The message delay counts toward the respawn time. With 2 seconds and a message sent 0.5
        // seconds ago, the item hides for 1.5 seconds. If 2 or more seconds have passed, it stays
        // active.
        double timeSinceShot = NetworkClient2.ServerTimeSeconds - info.SentTime;
        float timeUntilRespawn = this.SecondsBeforeRespawn - (float)timeSinceShot;

        if (timeUntilRespawn > 0)
        {
            // deactivate for respawn
            gameObject.SetActive(false);
            Invoke("RespawnAfter", timeUntilRespawn);
        }
    }

    public void RespawnAfter()
    {
        if (gameObject != null)
        {
            gameObject.SetActive(true);
        }
    }
}
