/*
 * Reports a LookedAround trigger to the tutorial manager the first time this renderer becomes
 * visible.
 */
using UnityEngine;
public class Tutorial_CheckLookAround : MonoBehaviour {
	private bool hasTriggered = false;
	private void OnBecameVisible() {
		if (!this.hasTriggered) {
			Tutorial_Manager.Instance.TriggerControl(Tutorial_Manager.TriggerType.LookedAround);
			this.hasTriggered = true;
		}
	}
}
