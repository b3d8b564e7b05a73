/*
 * Draws editor gizmos for a spawn point: a sphere one unit above the object, colored by its name
 * prefix, and a green line showing which way it faces.
 */
using UnityEngine;

public class SpawnPointGizmo : MonoBehaviour
{
	private void OnDrawGizmos()
	{
		// Names matching none of the four prefixes get a black sphere; otherwise the team A
		// prefixes take the primary theme color and the team B prefixes the secondary one.
		if (!base.gameObject.name.StartsWith("TeamASpawn") && !base.gameObject.name.StartsWith("TeamBSpawn") && !base.gameObject.name.StartsWith("TeamANormal") && !base.gameObject.name.StartsWith("TeamBNormal"))
		{
			Gizmos.color = Color.black;
		}
		else
		{
			if (base.gameObject.name.StartsWith("TeamASpawn"))
			{
				Gizmos.color = PlayerPrefsStore.ThemeColorPrimary;
			}
			if (base.gameObject.name.StartsWith("TeamBSpawn"))
			{
				Gizmos.color = PlayerPrefsStore.ThemeColorSecondary;
			}
			if (base.gameObject.name.StartsWith("TeamANormal"))
			{
				Gizmos.color = PlayerPrefsStore.ThemeColorPrimary;
			}
			if (base.gameObject.name.StartsWith("TeamBNormal"))
			{
				Gizmos.color = PlayerPrefsStore.ThemeColorSecondary;
			}
		}
		Vector3 vector = new Vector3(base.transform.position.x, base.transform.position.y + 1f, base.transform.position.z);
		Gizmos.DrawSphere(vector, 1f);
		// The line starts at the sphere's center and runs two units along the object's forward
		// axis.
		Gizmos.color = Color.green;
		Gizmos.DrawLine(vector, vector + base.transform.forward * 2f);
	}
}
