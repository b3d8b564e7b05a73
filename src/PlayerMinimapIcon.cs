/*
 * Drives one player's blip on a rotating minimap: the map group scrolls opposite the player's
 * world position and a circle turns with the player's heading, while tracking requests fade the
 * icon in and out. Set up with AttachIconOrigin, which calls Initialize, then ApplyMapSettings and
 * SetFadeAnimation, before the tracking or dead-state calls that read the settings and animation.
 * TokenNode and PayloadNode messages from MessageBus untrack ids listed in TrackedPlayerIds, and
 * the icon stays visible while that list is non-empty. Deactivate undoes the subscriptions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerMinimapIcon : MinimapIcon
{
	public int PlayerId;
    public PlayerStats Stats;

    private RectTransform Group, Circle;
    private Animation CoordAnim;
    private MinimapSettings CurrentSettings;
    private IEnumerator KillIEnum;

    public List<int> TrackedPlayerIds = new List<int>();
    private bool StateAlive;

    private Vector2 tempVec;

    private void HandleTokenNode(TokenNode theEvent)
    {
		// A token whose Start matches a tracked id ends that tracking, the same as an explicit
		// untrack call.
		if (TrackedPlayerIds.Contains(theEvent.CurrentToken.Start))
        {
            SetPlayerTrackedG(false, theEvent.CurrentToken.Start);
        }
    }

    private void HandlePayloadNode(PayloadNode theEvent)
    {
        if (TrackedPlayerIds.Contains(theEvent.CurrentPayload.Id))
        {
            SetPlayerTrackedG(false, theEvent.CurrentPayload.Id);
        }
    }

    #region Spawn Identifier Calls

    // Initializes local variables and event handlers for use
    public override void Initialize(Transform _transform, RectTransform _rectTransform, Image _image, int _photonViewID)
    {
        ParentTransform = _transform;
        IconRect = _rectTransform;
        IconImage = _image;
        PlayerId = _photonViewID;

        // Stats must resolve here, because ApplyMapSettings and SetIconDeadStateB read its team
        // value.
        Stats = PlayerStatManager.Instance.Find(_photonViewID);

        MessageBus.Subscribe<TokenNode>(HandleTokenNode);
        MessageBus.Subscribe<PayloadNode>(HandlePayloadNode);
    }

    // Parents the icon next to the rotating circle and resets its position
    public void AttachIconOrigin(Transform _transform, RectTransform _rectTransform, Image _image, int _photonViewID, RectTransform LocRectTransform)
    {
        Initialize(_transform, _rectTransform, _image, _photonViewID);

        Group = LocRectTransform;
        // Circle is taken as Group's parent, so the hierarchy must be Circle above Group.
        Circle = LocRectTransform.transform.parent as RectTransform;

        // Making the icon a sibling of Circle keeps it centred and out of the circle's rotation.
        this.IconRect.transform.SetParent(Circle.transform.parent);
        IconRect.anchoredPosition = new Vector2(0f, 0f);
    }

    // Set Observing Sprite
    public void ApplyMapSettings(MinimapSettings ms)
    {
		CurrentSettings = ms;

        bool ally = (int)Stats.PlayerTeamValue == GameNetworkManager.Instance.LocalPlayerTeam;

        IconImage.sprite = ms.MiniMapRemoteSprite;
		IconImage.color = (ally) ? ms.FriendColor : ms.EnemyColor;
		// Only allies start visible; enemies stay hidden until tracking fades them in.
		SetActive (ally);
	}

    public void SetFadeAnimation(Animation animation)
    {
        CoordAnim = animation;
    }

    #endregion

    #region Movement

    public override void Refresh()
    {
        if (IconImage.enabled)
        {
            UpdatePosition(ParentTransform.position.x, ParentTransform.position.z);
        }
    }

    public void RefreshWorldPosition()
    {
        if (IconImage.enabled)
        {
            ResetPositionWorld(ParentTransform.position.z, ParentTransform.position.x);
        }
    }

	private void ResetPositionWorld(float worldZ, float worldX)
	{
		// Calculates where in relation to the World the Blips Shoule be
		// Gets fraction of where your player is according to the Left and Right Worlds
		// Calculates scale of fraction to size 
		tempVec.x = Remap(worldX, MinimapManager.Instance.CurrentMapSettings.LeftWorldBorder, MinimapManager.Instance.CurrentMapSettings.RightWorldBorder, -1f * MinimapManager.Instance.ContentRectTransform.sizeDelta.x / 2f, MinimapManager.Instance.ContentRectTransform.sizeDelta.x / 2f);
		tempVec.y = Remap(worldZ, MinimapManager.Instance.CurrentMapSettings.UpWorldBorder, MinimapManager.Instance.CurrentMapSettings.DownWorldBorder, MinimapManager.Instance.ContentRectTransform.sizeDelta.y / 2f, -1f * MinimapManager.Instance.ContentRectTransform.sizeDelta.y / 2f);
		// The group moves by the negated blip position, so the player's spot on the map lands on
		// the origin where the icon sits.
		Group.anchoredPosition = tempVec * -1;

		// The circle follows the player's yaw with a fixed 90 degree offset, so a yaw of 0 gives a
		// Z rotation of 90.
		Circle.localRotation = Quaternion.Euler (0, 0, ParentTransform.rotation.eulerAngles.y + 90);
	}

    #endregion

    #region Show/Hide

    public override void SetActive(bool enabledimage)
    {
        if(IconImage != null)
        {
            IconImage.enabled = enabledimage;
        }
        
    }

    public void SetPlayerTrackedG(bool state, int playerId)
    {
        if (state)
        {
            // Add does not check for duplicates, so one id tracked twice needs two untracks.
            TrackedPlayerIds.Add(playerId);
            if (KillIEnum != null)
            {
                // Stopping the earlier coroutine keeps a pending fade-out from hiding the icon
                // after a newer fade-in.
                MinimapManager.Instance.StopCoroutine(KillIEnum);
            }
            KillIEnum = TriggerCoordAnimation(true);
            MinimapManager.Instance.StartCoroutine(KillIEnum);
        }
        else
        {
            TrackedPlayerIds.Remove(TrackedPlayerIds.Find(id => id == playerId));
            // The fade-out only starts once no tracked ids remain.
            if (TrackedPlayerIds.Count == 0)
            {
                if (KillIEnum != null)
                {
                    MinimapManager.Instance.StopCoroutine(KillIEnum);
                }
                KillIEnum = TriggerCoordAnimation(false);
                MinimapManager.Instance.StartCoroutine(KillIEnum);
            }
        }
    }

    private IEnumerator TriggerCoordAnimation(bool shouldShow)
    {
        // The show branch never yields, so it finishes at once when the coroutine starts.
        if (shouldShow)
        {
            SetActive(true);
            CoordAnim.Play("Fade In");
        }
        else
        {
            CoordAnim.Play("Fade Out");
            // The icon is disabled one second after the fade-out starts.
            yield return new WaitForSeconds(1f);
            SetActive(false);
        }
    }

    // Changes whether killed or observing sprite is active 
	public void SetIconDeadStateB(bool _state)
	{
        // Repeated calls with the same value do nothing. StateAlive starts false, so the first
        // call with false changes nothing.
        if (StateAlive != _state)
        {
            StateAlive = _state;
            if (StateAlive) // was Alive, now Stale
            {
                IconImage.sprite = CurrentSettings.KilledPlayerSprite;
                IconImage.color = Color.white;
                // The list is cleared without starting a fade, so visibility stays as it was.
                TrackedPlayerIds.Clear();
            }
            else // was Stale, now Alive
            {
                bool ally = (int)Stats.PlayerTeamValue == GameNetworkManager.Instance.LocalPlayerTeam;
                IconImage.sprite = CurrentSettings.MiniMapRemoteSprite;
                IconImage.color = (ally) ? CurrentSettings.FriendColor : CurrentSettings.EnemyColor;
            }
        }
	}

    public override void Deactivate()
    {
        // The manager entry is removed first, then the icon object, then both subscriptions.
        MinimapManager.Instance.RemoveMinimapPlayer(PlayerId);
        if (IconRect != null)
        {
            Object.Destroy(IconRect.gameObject);
        }
        MessageBus.Unsubscribe<TokenNode>(HandleTokenNode);
        MessageBus.Unsubscribe<PayloadNode>(HandlePayloadNode);
    }

    #endregion
}
