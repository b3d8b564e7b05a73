/*
 * Tags a hit on a player with the side it came from and forwards the damage to that player's
 * PlayerNetwork. AssignVariables must run before Damage, since both Damage overloads read
 * playerNetwork. Each overload writes a direction code into damage[2], then passes the array on.
 */
using UnityEngine;

public class HitBox : MonoBehaviour
{
	public HitZone bodyPart;
	public PlayerNetwork playerNetwork;
	Vector3 pointOnPlayerM;
	public void AssignVariables (PlayerNetwork playerNetwork, HitZone bodyPart)
	{
		this.playerNetwork = playerNetwork;
		this.bodyPart = bodyPart;
	}

	public void Damage (int[] damage, Vector3 point)
	{
		pointOnPlayerM = playerNetwork.thisT.InverseTransformPoint (point);
		Vector3 relative = point - playerNetwork.thisT.position;
		float angle = Vector3.Angle (relative, playerNetwork.thisT.forward);
		bool right = false;
		// The hit point's local x, taken relative to the player's own transform, decides the side:
		// a value above zero counts as right.
		if (pointOnPlayerM.x > 0) {
			right = true;
		}
		if (pointOnPlayerM.x <= 0) {
			right = false;
		}
		// For example, an angle of 90 with local x 0.3 gives 4, and with x -0.3 it gives 3.
		if (angle < 45) {
			// This writes into the caller's array, so the array needs at least three elements.
			damage [2] = 1;
		} else if (angle < 135) {
			if (right) {
				damage [2] = 4;
			} else {
				damage [2] = 3;
			}
		} else if (angle <= 180) {
			damage [2] = 2;
		}
		playerNetwork.DamagePlayer (damage);
	}

	/// <summary>
	/// This works like the first overload, but also passes bulletOwner to DamagePlayer.
	/// </summary>
	public void Damage (int[] damage, Vector3 point, int bulletOwner)
	{
		pointOnPlayerM = playerNetwork.thisT.InverseTransformPoint (point);
		Vector3 relative = point - playerNetwork.thisT.position;
		float angle = Vector3.Angle (relative, playerNetwork.thisT.forward);
		bool right = false;
		if (pointOnPlayerM.x > 0) {
			right = true;
		}
		if (pointOnPlayerM.x <= 0) {
			right = false;
		}
		if (angle < 45) {
			damage [2] = 1;
		} else if (angle < 135) {
			if (right) {
				damage [2] = 4;
			} else {
				damage [2] = 3;
			}
		} else if (angle <= 180) {
			damage [2] = 2;
		}
		playerNetwork.DamagePlayer (damage, bulletOwner);
	}
}
