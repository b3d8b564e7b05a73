/*
 * Drives one game-mode button. InitButton records whether the mode is unlocked and shows the lock
 * overlay. Clicks then either select the mode in the main menu's mode panel and highlight this
 * button, or open the unlock panel for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeButton : MonoBehaviour {

	public GameMode2 gameMode;

	public Transform lockedParent;

	public Image activeImage;

	private bool isUnlocked;

	private Image image;

	private Button button;

	private void Awake() {
		this.image = base.GetComponent<Image>();
		this.button = base.GetComponent<Button>();
	}

	public void InitButton(GameMode mode) {
		// OnClick reads only this cached flag, so InitButton must run before clicks behave
		// correctly.
		this.isUnlocked = mode.IsUnlocked;
		this.lockedParent.gameObject.SetActive(!this.isUnlocked);
		this.activeImage.enabled = false;
	}

	public void OnClick() {
		if (this.isUnlocked) {
			// While hints are enabled, clicks on unlocked modes do nothing.
			if (PlayerPrefsStore.ShouldShowHints) {
				return;
			}
			CriStrike_MainMenu.Instance.modePanel.Click_GameModeSelect((int)this.gameMode);
			ActivateButtonColor();
		}
		else {
			CriStrike_MainMenu.Instance.modePanel.Activate_UnlockGameModePanel(this.gameMode);
		}
	}

	public void ClearButtonColor() {
		this.activeImage.enabled = false;
	}

	public void ActivateButtonColor() {
		this.activeImage.enabled = true;
	}
}
