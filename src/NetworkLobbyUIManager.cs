/*
 * Drives the lobby panel of a UNET session by showing or hiding it, parenting player entries into
 * its list panel, and toggling the local player's ready state. Awake publishes the instance
 * through the static field, and the ready button does nothing until LocalLobbyPlayer is assigned.
 */
using UnityEngine;
using UnityEngine.Networking;

public class NetworkLobbyUIManager : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance ran Awake last.
    /// </summary>
    public static NetworkLobbyUIManager Instance;

    [SerializeField]
    private GameObject _lobbyPanel;
    [SerializeField]
    private GameObject _lobbyPanelPlayerListPanel;

    public NetworkLobbyPlayer LocalLobbyPlayer;

    private bool _isReady = false;

    private void Awake()
    {
        Instance = this;
    }

    public void AddPlayerToPanel(GameObject obj)
    {
        if (_lobbyPanelPlayerListPanel != null)
        {
            obj.transform.SetParent(_lobbyPanelPlayerListPanel.transform);
            // SetParent keeps world scale by default, so local scale is reset to one afterwards.
            obj.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void ShowLobbyUI()
    {
        _lobbyPanel.SetActive(true);

        PlayerPrefsStore.IsUnetSession = true;
    }

    public void HideLobbyUI()
    {
        if (_lobbyPanel.gameObject != null)
        {
            _lobbyPanel.SetActive(false);
        }
    }

    public void MakeUNETFalse()
    {
        PlayerPrefsStore.IsUnetSession = false;
    }

    /// <summary>
    /// Ready Button for each client
    /// </summary>
    public void OnClickReady()
    {
        if (LocalLobbyPlayer == null)
        {
            Debug.Log("Local lobby player is null");
            return;
        }

        // Each click flips the local flag and sends the matching message, so the first click sends
        // ready.
        _isReady = !_isReady;

        if (_isReady)
        {
            LocalLobbyPlayer.SendReadyToBeginMessage();
        }
        else
        {
            LocalLobbyPlayer.SendNotReadyToBeginMessage();
        }
    }

    public void Disconnect()
    {
        // Destroy Main Menu
        Destroy(CriStrike_MainMenu.Instance.gameObject);
       
        // Disconnect from server
        NetworkManagerHandlerUNET.Instance.Disconnect();

        HideLobbyUI();
    }
}
