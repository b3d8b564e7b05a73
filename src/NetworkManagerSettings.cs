using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NetworkManagerSettings", menuName = "Critical Strike/Create NetworkManagerSettings", order = 5)]
public class NetworkManagerSettings : ScriptableObject
{
    /// <summary>
    /// Returns the IPlayerControl component of the assigned player prefab, or null after logging an
    /// error when the prefab is unassigned or has no such component.
    /// </summary>
    public IPlayerControl PlayerPrefab
    {
        get
        {
            if (_playerPrefab == null)
            {
                Debug.LogError("The player prefab is null");
                return null;
            }
            // The lookup result is cached, so GetComponent runs only until it succeeds. A failed
            // lookup leaves the cache null and is retried on the next access.
            if (_playerNetworkHandler == null)
            {
                _playerNetworkHandler = _playerPrefab.GetComponent<IPlayerControl>();
                if (_playerNetworkHandler == null)
                {
                    Debug.LogError("There is no IPlayerNetworkHandler on Player Prefab in NetworkManagerSettings scriptable object.");
                }
            }
            return _playerNetworkHandler;
        }
    }
    [SerializeField]
    private GameObject _playerPrefab;
    /// <summary>
    /// This is private without SerializeField, so Unity doesn't serialize it; it holds the lookup
    /// result.
    /// </summary>
    private IPlayerControl _playerNetworkHandler;
    [Tooltip("We will send pings every this second and let other people know our pings")]
    public int PingSendInterval = 10;
    public List<INetworkHandler> typesOfTest = new List<INetworkHandler>();
}
