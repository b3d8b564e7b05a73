/*
 * Keeps minimap icons in step with players and sizes the minimap's content area to the current map
 * sprite. Each player gets its own icon GameObject, and remote icons are also stored by player id.
 * The component exposes itself through the static Instance set in Awake. While enabled, it listens
 * on the message bus and reapplies the minimap settings to every stored icon when a message
 * concerns the local actor. Each LateUpdate it reports visibility changes of enemy aim-assist
 * targets to the network manager, and ChangePlayerSight updates a stored icon's dead and tracked
 * state by id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MinimapManager : MonoBehaviour
{
    [SerializeField] GameObject _miniMapParent;
    public MapSettings CurrentMapSettings;

    /// <summary>
    /// Holds remote icons only, keyed by player id; the local player's icon is never added.
    /// </summary>
    private Dictionary<int, PlayerMinimapIcon>
        _minimapPlayers = new Dictionary<int, PlayerMinimapIcon>();
    public RectTransform ContentRectTransform;


    public MinimapSettings MinimapSettings;

    public Image MapImageContainer;

    public static MinimapManager Instance { get; set; }

    private void Awake()
    {
        // Whichever instance runs Awake last becomes the one other code reaches.
        Instance = this;
    }

    public void ChangeActivation(bool state)
    {
        _miniMapParent.SetActive(state);
    }

    private void OnDisable()
    {
        // Paired with the Subscribe in OnEnable, so a disabled minimap stops reacting to bus
        // messages.
        MessageBus.Unsubscribe<PayloadNode>(ON_SHOW_ALWAYS_INDICATOR);
    }

    void ON_SHOW_ALWAYS_INDICATOR(PayloadNode e)
    {
        // Messages about other actors are ignored.
        if (e.CurrentPayload.Id == GameNetworkManager.Instance.LocalActorId)
        {
            ChangeAllPlayerActivities();
        }
    }

    public PlayerMinimapIcon CreateMinimapPlayer(string gameObjName, PlayerKind type, Transform player, int playerID)
    {
        PlayerMinimapIcon newPlayer = new PlayerMinimapIcon();
        GameObject newObj = new GameObject(gameObjName, typeof(RectTransform), typeof(Image));

        switch (type)
        {
            case PlayerKind.LocalPlayer:

                newObj.GetComponent<Image>().sprite = MinimapSettings.LocalPlayerSprite;
                newObj.GetComponent<Image>().color = MinimapSettings.LocalColor;

                // The local icon is not parented to ContentRectTransform, so it sits wherever the
                // new GameObject was created.
                newPlayer.AttachIconOrigin(
                                        player, newObj.GetComponent<RectTransform>(), newObj.GetComponent<Image>(), playerID,
                                        MapImageContainer.GetComponent<RectTransform>()
                                    );
                newObj.GetComponent<RectTransform>().sizeDelta = MinimapSettings.LocalPlayerScale;
                break;
            case PlayerKind.RemotePlayer:

                newObj.GetComponent<RectTransform>().sizeDelta = MinimapSettings.RemotePlayerScale;

                // Parenting happens before Initialize so the icon is already in the content area's
                // space.
                newObj.transform.SetParent(ContentRectTransform.transform);

                newPlayer.Initialize(player, newObj.GetComponent<RectTransform>(), newObj.GetComponent<Image>(), playerID);

                newPlayer.ApplyMapSettings(MinimapSettings);
                // Creating an icon for an id that is already stored replaces the entry, so the
                // dictionary holds one icon per player.
                if (_minimapPlayers.ContainsKey(playerID))
                {
                    _minimapPlayers.Remove(playerID);
                }
                _minimapPlayers.Add(playerID, newPlayer);
                Animation anims1 = newObj.AddComponent<Animation>();
                anims1.AddClip(MinimapSettings.CharacterFadeIn, "Fade In");
                anims1.AddClip(MinimapSettings.CharacterFadeOut, "Fade Out");
                newPlayer.SetFadeAnimation(anims1);
                break;
        }
        // Reset after any parenting so the icon keeps its sizeDelta without inherited scaling.
        newObj.GetComponent<RectTransform>().localScale = Vector3.one;
        return newPlayer;
    }

    public void RemoveMinimapPlayer(int playerId)
    {
        // Only drops the dictionary entry, and an unknown id does nothing.
        if (_minimapPlayers.ContainsKey(playerId))
        {
            _minimapPlayers.Remove(playerId);
        }
    }


    public void ChangePlayerSight(int playerID, bool activeState, int sightDistance)
    {
        if (_minimapPlayers.ContainsKey(playerID))
        {
            // Dead state is refreshed before the tracked state is set, and unknown ids are
            // skipped.
            _minimapPlayers[playerID].SetIconDeadStateB(_minimapPlayers[playerID].Stats.IsDead());
            _minimapPlayers[playerID].SetPlayerTrackedG(activeState, sightDistance);
        }
    }

    void OnEnable()
    {
        MessageBus.Subscribe<PayloadNode>(ON_SHOW_ALWAYS_INDICATOR);
    }

    public void ChangeMinimapSprite()
    {
        MapImageContainer.sprite = CurrentMapSettings.MinimapSprite;

        // Border is (left, bottom, right, top), so x+z is the horizontal border and y+w the
        // vertical one.
        float width = CurrentMapSettings.MinimapSprite.border.x + CurrentMapSettings.MinimapSprite.border.z;
        float height = CurrentMapSettings.MinimapSprite.border.y + CurrentMapSettings.MinimapSprite.border.w;
        // For example, a 1024-wide sprite with 12-pixel side borders in a 512-wide container gives
        // a scaler of 2 and a content width of (1024-24)/2 = 500. This needs a nonzero container
        // width.
        float scaler = CurrentMapSettings.MinimapSprite.rect.size.x / MapImageContainer.rectTransform.sizeDelta.x;
        ContentRectTransform.sizeDelta = new Vector2((CurrentMapSettings.MinimapSprite.rect.size.x - width) / scaler, (CurrentMapSettings.MinimapSprite.rect.size.y - height) / scaler);
    }

    public void ChangeAllPlayerActivities()
    {
        foreach (KeyValuePair<int, PlayerMinimapIcon> element in _minimapPlayers)
        {
            element.Value.ApplyMapSettings(MinimapSettings);
        }
    }

    private void LateUpdate()
    {
        for (int i = 0; i < AimAssistManager.Instance.AimAssistTargets.Count; i++)
        {
            // Only enemy targets flagged dirty are forwarded, and IsDirty is not cleared here.
            if (AimAssistManager.Instance.AimAssistTargets[i].IsEnemy && AimAssistManager.Instance.AimAssistTargets[i].IsDirty)
            {
                GameNetworkManager.Instance.ChangePlayerSight(AimAssistManager.Instance.AimAssistTargets[i].PlayerID, AimAssistManager.Instance.AimAssistTargets[i].IsVisible);
            }
        }
    }
}
