/*
 * Draws a label beside the mouse cursor with the network view ID, scene flag and owner of the
 * object InputToEvent reports as pointed at.
 */
using UnityEngine;
using System;
using Rnd = UnityEngine.Random;

/// <summary> Displays PUN and game debug info </summary>
[RequireComponent(typeof(InputToEvent))]
public class PointedAtGameObjectInfo : MonoBehaviour
{
	private void OnGUI()
	{
		if (InputToEvent.PointedObject != null)
		{
			PhotonView photonView = PhotonViewLookup.Get(InputToEvent.PointedObject);
			if (photonView != null)
			{
				// GUI coordinates start at the top-left but mouse coordinates start at the
				// bottom-left, so y is flipped: mouse y 100 on a 600-pixel-high screen gives 600 -
				// 100 - 15 = 485.
				GUI.Label(new Rect(Input.mousePosition.x + 5, Screen.height - Input.mousePosition.y - 15, 300, 30), string.Format("ViewID {0} {1}{2}", photonView.viewID, photonView.isSceneView ? "scene " : string.Empty, photonView.isMine ? "mine" : "owner: " + photonView.ownerId));
			}
		}
	}
}
