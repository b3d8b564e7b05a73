/*
 * Turns this object every frame to face the local player's camera, once that camera exists.
 */
using UnityEngine;

public class PlayertagRotation : MonoBehaviour
{
	private Transform targetCamera;

	private void Update()
	{
		// Unity's Object equality treats a destroyed camera as null, so the lookup runs again; the
		// frame that caches the camera skips rotating.
		if ((Object)targetCamera == (Object)null)
		{
			if ((Object)GameNetworkManager.Instance.LocalPlayer != (Object)null && (Object)GameNetworkManager.Instance.LocalPlayer.fpsController.playerCamera != (Object)null)
			{
				targetCamera = GameNetworkManager.Instance.LocalPlayer.fpsController.playerCamera;
			}
		}
		else
		{
			base.transform.LookAt(targetCamera);
		}
	}
}
