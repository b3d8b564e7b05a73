/*
 * Handles the LAN panel's buttons: each forwards to the shared NetworkManagerHandlerUNET instance
 * to host, auto-join or disconnect, then reports a "LAN" AppMetrica event carrying the player's
 * experience flag and the clicked action.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;
using System;
using UnityEngine.Networking.Types;
using UnityEngine.Networking.Match;
using System.Runtime.CompilerServices;
using Facebook.Unity;

public class NetworkLanPanelUIManager : MonoBehaviour {

    public GameObject UNETPlayed;
    /// <summary>
    /// Cleared to false each time the panel is enabled; this class never sets it to true.
    /// </summary>
    public bool isConnected;
    public void HostButton ()
    {
        NetworkManagerHandlerUNET.Instance.CreateGame ();
 var parameters = new Dictionary<string, object> { { "Is Experienced Player", PlayerPrefsStore.IsExperiencedPlayer }, { "Action", "Host Click" } };
        AppMetrica.Instance.ReportEvent ("LAN",parameters);
    } 

    /// <summary>
    /// Assigned through the Inspector.
    /// </summary>
    [SerializeField] GameObject _loadingPanel;

    void OnEnable()
    {
        isConnected = false;
        if (PlayerPrefsStore.IsLanStatsResetPending)
        {
            // The flag is cleared before the reset, so one pending request resets the connection
            // stats only once.
            PlayerPrefsStore.IsLanStatsResetPending = false;
            NetworkServer.ResetConnectionStats();
        }
    }

    public void MakeUNETFalse()
    {
        // The loading panel is shown before the panel's whole root object is destroyed.
        _loadingPanel.SetActive(true);
        // Destroy is deferred to the end of the frame, so the disconnect and report below still run.
        Destroy(transform.root.gameObject);
        NetworkManagerHandlerUNET.Instance.Disconnect();
 var parameters = new Dictionary<string, object> { { "Is Experienced Player", PlayerPrefsStore.IsExperiencedPlayer }, { "Action", "Back Click" } };
        AppMetrica.Instance.ReportEvent ("LAN",parameters);
    }

    public void AutoJoin()
    {
        NetworkManagerHandlerUNET.Instance.ConnectToGameAuto();
 var parameters = new Dictionary<string, object> { { "Is Experienced Player", PlayerPrefsStore.IsExperiencedPlayer }, { "Action", "Auto Join Click" } };
        AppMetrica.Instance.ReportEvent ("LAN",parameters);
    }
}
