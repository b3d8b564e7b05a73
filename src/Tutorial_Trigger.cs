/*
 * Reports the player entering this trigger to the tutorial manager as the set trigger type, first
 * advancing an active, untriggered area indicator.
 */
using UnityEngine;

public class Tutorial_Trigger : MonoBehaviour
{
	public Tutorial_Manager.TriggerType triggerType;

	public Tutorial_AreaIndicator areaIndicator;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if (areaIndicator && !areaIndicator.triggered && areaIndicator.gameObject.activeSelf)
			{
				areaIndicator.ActivateNexts();
			}
			Tutorial_Manager.Instance.TriggerControl(triggerType);
		}
	}

	public void DestroyCollider()
	{
		Collider[] components = GetComponents<Collider>();
		for (int i = 0; i < components.Length; i++)
		{
			// Removes every collider on this object, so later entries no longer reach
			// OnTriggerEnter.
			Object.Destroy(components[i]);
		}
	}
}
