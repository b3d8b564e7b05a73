/*
 * Lets a living local player on team 2, other than the stored bomb holder, claim this package by
 * entering its trigger.
 */
using UnityEngine;

public class C4Pack : MonoBehaviour
{
	private void OnDestroy()
	{

	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player") && PhotonViewLookup.Get(other.gameObject).IsMine && GameNetworkManager.Instance.LocalPlayerTeam == 2 && GameNetworkManager.Instance.LocalActorId != PlayerPrefsStore.BombHolderId && !other.GetComponent<PlayerNetwork>().playerKilled)
		{
			// The package is identified to the network manager by its GameObject name.
			GameNetworkManager.Instance.SetPackageOwner(GameNetworkManager.Instance.LocalActorId, base.gameObject.name);
		}
	}
}
