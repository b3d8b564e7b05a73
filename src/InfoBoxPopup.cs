/*
 * A single scene-wide popup: Awake publishes it as Instance and hides it, and Show reactivates it
 * before filling in the title and description.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoBoxPopup : MonoBehaviour {

	public static InfoBoxPopup Instance;

	[SerializeField]
	private Text _titleText;

	[SerializeField]
	private Text _descriptionText;

	private void Awake() {
		Instance = this;
		base.gameObject.SetActive(false);
	}

	public void Show(string titleText, string descriptionText) {
		base.gameObject.SetActive(true);
		this._titleText.text = titleText;
		this._descriptionText.text = descriptionText;
	}
}
