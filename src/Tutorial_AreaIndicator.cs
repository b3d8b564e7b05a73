/*
 * Chains tutorial area markers. When one is triggered it records that, hides itself, and either
 * enables its next markers once every dependent has fired or points the screen indicator at an
 * active enemy dependent. Markers other than the first start hidden unless flagged not to.
 */
using UnityEngine;

public class Tutorial_AreaIndicator : MonoBehaviour {
	#region Public Variables
	public Tutorial_AreaIndicator[] nextIndicators;
	public Tutorial_AreaIndicator[] dependents;
	public bool IsFirstIndicator = false;
    public bool DontDeactivateOnAwake = false;

	[HideInInspector]
	public bool triggered = false;
	#endregion

	#region Private Methods

	#region Awake Methods

	private void Awake() {
		if (IsFirstIndicator) {
			ScreenLocationIndicator.Instance.firstIndicator = this;
		} else if (!DontDeactivateOnAwake) Deactivate();
	}

	#endregion

	#region Activate Methods

	public void ActivateNexts() {
		if (IsDependentsAllTriggered()) {
			if (nextIndicators.Length > 0) {
				foreach (Tutorial_AreaIndicator thisIndicator in nextIndicators) {
					thisIndicator.gameObject.SetActive(true);
				}
				// Only the first next marker becomes the screen target.
				ScreenLocationIndicator.Instance.SetCurrentTarget(nextIndicators[0]);
			}
		} else {
			foreach (Tutorial_AreaIndicator thisIndicator in dependents) {
				if (thisIndicator.IsEnemy() && thisIndicator.gameObject.activeSelf) {
                    ScreenLocationIndicator.Instance.SetCurrentTarget(thisIndicator);
					break;
				}
			}
		}
		triggered = true;
		Deactivate();
	}

	#endregion

	#region Dependents Methods
	// if all depenents have been triggered
	private bool IsDependentsAllTriggered() {
		if (dependents.Length > 0) {
			foreach (Tutorial_AreaIndicator thisIndicator in dependents) {
				if (!thisIndicator.triggered) {
					return false;
				}
			}
		}
		// Also reached with no dependents, so an empty array never blocks progress.
		return true;
	}
	#endregion

	#region Other Methods

	private void Deactivate() {
		gameObject.SetActive(false);
	}

	public bool IsEnemy() {
		// Unity's Object-to-bool conversion makes this true when this object or a parent has a
		// Tutorial_Enemy.
		return GetComponentInParent<Tutorial_Enemy>();
	}

	#endregion

	#endregion
}
