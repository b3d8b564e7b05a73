/*
 * When this object starts, it initializes the PlayerNetworkHandlerUNET component on the same
 * GameObject, then hides the lobby UI.
 */
using UnityEngine;

public class PlayerNetworkHandlerUNetInitializer : MonoBehaviour
{
	void Update()
	{
	}
    void Start()
    {
		GetComponent<PlayerNetworkHandlerUNET> ().InitializePlayerNetworkHandler ();
		NetworkLobbyUIManager.Instance.HideLobbyUI ();
    }
}
