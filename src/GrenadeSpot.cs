using UnityEngine;

public class GrenadeSpot : MonoBehaviour
{
	public GrenadeOpen grenadeOpen;
	public GameObject grenadeObj;
	[HideInInspector]
	public RoomController roomController;


	Collider zone;


/// <summary>
/// True only when the collider has a PlayerNetwork that is the room's own player; false while no
/// own player is set.
/// </summary>
bool IsOurPlayer(Collider other){
	if(!roomController.ourPlayer) return false;
	PlayerNetwork player = other.GetComponent<PlayerNetwork>();
	if(player) return player == roomController.ourPlayer;
	return false;
}

/// <summary>
/// Caches this trigger collider and marks the grenade available.
/// </summary>
void Start(){ zone = GetComponent<Collider>(); grenadeOpen.upGrenade = true;}

/// <summary>
/// One pickup only: clearing upGrenade, hiding the grenade and disabling the zone block repeats,
/// then HUD button 5 is enabled.
/// </summary>
void OnTriggerEnter(Collider other){if(other.tag=="Player" && IsOurPlayer(other) && roomController.ourPlayer && grenadeOpen.upGrenade){ SoundManager.Instance.PlayBombDisarmSound(); grenadeOpen.upGrenade = false; grenadeObj.SetActive(false); zone.enabled = false; roomController.RoomHud.ActivateButtons(5, true);}}


	public GrenadeSpot()
	{
	}
}
