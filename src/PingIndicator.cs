/*
 * Drives a UI image from three message-bus events: one starts a blinking warning, one hides the
 * image, and one stops the blink and sets a disconnect color. Handlers subscribe on enable and
 * unsubscribe on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PingIndicator : MonoBehaviour
{
	private Image image;

	[SerializeField]
	private PingCheckerSettings _settings;

	private Color currentColor;

	private void Awake()
	{
		if (this._settings == null)
		{
			Debug.LogError("PingCheckerSettings is not assigned!");
			return;
		}
		this.image = base.GetComponent<Image>();
		this.image.enabled = false;
		// Blink target is the warning RGB at MinAlpha, so each loop fades from full warning color
		// toward that alpha.
		this.currentColor = new Color(this._settings.WarningColor.r, this._settings.WarningColor.g, this._settings.WarningColor.b, this._settings.MinAlpha);
	}

	private void OnEnable()
	{
		MessageBus.Subscribe<Prototype>(this.WarningListener);
		MessageBus.Subscribe<Entity>(this.RecoveredListener);
		MessageBus.Subscribe<Measurement>(this.DisconnectedListener);
	}

	private void OnDisable()
	{
		MessageBus.Unsubscribe<Prototype>(this.WarningListener);
		MessageBus.Unsubscribe<Entity>(this.RecoveredListener);
		MessageBus.Unsubscribe<Measurement>(this.DisconnectedListener);
	}

	private void WarningListener(Prototype eventData)
	{
		this.image.enabled = true;
		this.image.color = this._settings.WarningColor;
		// -1 loops forever; Restart jumps back to WarningColor each cycle instead of fading back.
		this.image.DOColor(this.currentColor, this._settings.BlinkTime).SetLoops(-1, LoopType.Restart);
	}

	private void RecoveredListener(Entity eventData)
	{
		this.image.DOKill(false);
		this.image.enabled = false;
	}

	private void DisconnectedListener(Measurement eventData)
	{
		this.image.DOKill(false);
		// Only the color changes; a hidden image stays hidden.
		this.image.color = this._settings.DisconnectColor;
	}
}
