/*
 * A single scoreboard row: SetText fills and shows the stats, Hide blanks them, and the background
 * tint picks one of two colors stored by ChangeSprites.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScoreBoardItem : MonoBehaviour
{
	[SerializeField]
	[Header("Images")]
	private Image _backGroundImage;
	/// <summary>
	/// Both colors stay at default clear until ChangeSprites runs, so ChangeBackgroundImage called
	/// earlier makes the background transparent.
	/// </summary>
	private Color _activeColor;
	private Color _inactiveColor;
	[SerializeField]
	[Header("Texts")]
	private Text _playerName;
	[SerializeField]
	private Text _playerKill;

	[SerializeField]
	private Text _playerDeaths;

	[SerializeField]
	private Text _playerPing;

	[SerializeField]
	private Image _deathImage;

	private void Awake()
	{
		// Rows start blank, so unused slots show nothing until SetText.
		Hide();
	}

	public void ChangeSprites(Color activeColor, Color inactiveColor)
	{
		_activeColor = activeColor;
		_inactiveColor = inactiveColor;
	}

	public void ChangeBackgroundImage(bool isActive)
	{
		_backGroundImage.color = (isActive ? _activeColor : _inactiveColor);
	}

	public void SetText(string playerName, int kills, int deaths, int ping, bool isDead)
	{
		// Undoes Hide's disabling of the background.
		_backGroundImage.enabled = true;
		_playerName.text = playerName;
		_playerKill.text = kills.ToString();
		_playerDeaths.text = deaths.ToString();
		_playerPing.text = ping.ToString();
		_deathImage.enabled = isDead;
	}

	public void Hide()
	{
		_backGroundImage.enabled = false;
		_playerName.text = string.Empty;
		_playerKill.text = string.Empty;
		_playerDeaths.text = string.Empty;
		_playerPing.text = string.Empty;
		_deathImage.enabled = false;
	}
}
