/*
 * Drives the main menu's top bar. It copies name, level, XP, cash and gold from PlayerProfile into
 * text fields and a level slider, and lets the player rename through an input field. Start
 * refreshes the bar, then reads PlayerPrefs tutorial flags: it shows the name tutorial, which a
 * 5-second coroutine closes through Change_TutorialCompleted, or it starts the play tutorial.
 * DisableEnumarator can stop that coroutine before it fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopPanel : MonoBehaviour {

	[SerializeField]
	private Text input_playerName = null;
	[SerializeField]
	private Text plc_playerName = null;

	[Space]
	[SerializeField]
	private Text txt_playerLevel = null;
	[SerializeField]
	private Slider sldr_playerLevel = null;

	[Space]
	[SerializeField]
	private Text txt_cash = null;
	[SerializeField]
	private Text txt_gold = null;

	public void Click_BackButton()
	{
		SoundManager.Instance.PlayClickSound();
		CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.MainMenu);
	}

	public void UpdatePlayerProfilePanel()
	{
		int currentXp = PlayerProfile.Instance.CurrentXp;
		int level = PlayerProfile.Instance.CurrentLevel;
		int cash = PlayerProfile.Instance.Cash;
		int gold = PlayerProfile.Instance.Gold;

		// A stored empty "PlayerName" is deleted here, so no empty string stays saved under that
		// key.
		if (PlayerPrefs.HasKey("PlayerName") && PlayerPrefs.GetString("PlayerName") == "")
		{
			PlayerPrefs.DeleteKey ("PlayerName");
		}

		SetUI_PlayerName (PlayerProfile.Instance.PlayerName);

		DisplayLevel (level);
		// The slider's range runs from the current level's XP threshold to the next level's, so
		// its fill shows progress within the current level.
		DisplaySlider (InverseMath.OffsetSquarePlus10 (level), InverseMath.OffsetSquarePlus10 (level+1), currentXp);

		DisplayCash (cash);
		DisplayGold (gold);
	}

	private void Start ()
	{
		UpdatePlayerProfilePanel ();

		// Unset keys read as 0. The name tutorial shows only when FirstBoot is not 1. The play
		// tutorial starts here only when the name tutorial is off. Otherwise
		// Change_TutorialCompleted starts it later.
		if (PlayerPrefs.GetInt ("NameTutorial") == 1 && PlayerPrefs.GetInt ("FirstBoot") != 1) 
		{
			tutorialDelay = CompleteTutorial_Delay (5f);
			StartCoroutine (tutorialDelay);

			CriStrike_MainMenu.Instance.ActivatePanel (CriStrike_MainMenu.MenuPanel.NameTutorial);
		}
		if (PlayerPrefs.GetInt ("PlayTutorial") == 1 && PlayerPrefs.GetInt ("NameTutorial") == 0) 
		{
			CriStrike_MainMenu.Instance.StartPlayTutorial ();
		}

	}

	/// <summary>
	/// Stays null until Start launches the delay, and is kept so that DisableEnumarator stops that
	/// same coroutine.
	/// </summary>
	IEnumerator tutorialDelay;

	private IEnumerator CompleteTutorial_Delay(float _time)
	{
		yield return new WaitForSeconds (_time);

		CriStrike_MainMenu.Instance.topPanel.Change_TutorialCompleted ();
	}

	public void Change_TutorialCompleted()
	{
		// Once NameTutorial is cleared to 0, any later call does nothing.
		if (PlayerPrefs.GetInt ("NameTutorial") == 1)
		{
			CriStrike_MainMenu.Instance.ActivatePanel (CriStrike_MainMenu.MenuPanel.MainMenu);
			PlayerPrefs.SetInt ("NameTutorial", 0);
			PlayerPrefsStore.IsTutorialActive = false;

			if (PlayerPrefs.GetInt ("PlayTutorial") == 1)
			{
				CriStrike_MainMenu.Instance.StartPlayTutorial ();
			}
		}
	}
		
	void DisplayLevel(int _value)
	{
		int num = _value;
		txt_playerLevel.text = "Level " + num;
	}

	void DisplaySlider(int currentLevelExp, int nextLevelExp, int currentExp)
	{
		sldr_playerLevel.minValue = currentLevelExp;
		sldr_playerLevel.maxValue = nextLevelExp;
		sldr_playerLevel.value = currentExp; 
	}

	void DisplayCash(int _value)
	{
		txt_cash.text = "" + _value.ToString ();
	}

	void DisplayGold(int _value)
	{
		txt_gold.text = "" + _value.ToString ();
	}

	public void DisableEnumarator()
	{
		if (tutorialDelay != null)
			StopCoroutine (tutorialDelay);
		
	}

	#region PANEL Name Guest

	public void Change_PlayerName()
	{
		// Empty text is ignored while editing. ChangeEnd_PlayerName reads the field again
		// regardless.
		if (GetValue_PlayerName () != "")
			newPlayerName = GetValue_PlayerName ();
	}

	public void ChangeEnd_PlayerName()
	{
		newPlayerName = GetValue_PlayerName ();

		// An empty or all-space entry keeps the previous menu name, which is then re-applied.
		if(!isEmptyNickname(newPlayerName))
			CriStrike_MainMenu.Instance.playerName = newPlayerName;

		int maxLength = 15;
		// Keeps at most the first 15 characters, so a 20-character name loses its last 5.
		PlayerProfile.Instance.PlayerName = CriStrike_MainMenu.Instance.playerName.Substring(0, CriStrike_MainMenu.Instance.playerName.Length > maxLength ? maxLength : CriStrike_MainMenu.Instance.playerName.Length);
		SetUI_PlayerName (PlayerProfile.Instance.PlayerName);
	}

	public string GetValue_PlayerName()
	{
		return input_playerName.text;
	}

	string newPlayerName;
	/// <summary>
	/// Only the ' ' character counts as blank, so tabs count as content. For example, "   " gives a
	/// count of 3, which equals its length, so the result is true.
	/// </summary>
	bool isEmptyNickname(string _text)
	{
		if (_text == "") {
			return true;
		}
		int numOfEmpty = 0;
		foreach(char _mychar  in  _text)
		{
			
			if(_mychar == ' ')
			{
				numOfEmpty++;
			}
		}
		return (_text.Length == numOfEmpty);
	}

	#endregion

	#region UI

	void SetUI_PlayerName(string _name)
	{
		plc_playerName.text = _name;
		input_playerName.text = _name;
		plc_playerName.enabled = true;
	}

	#endregion
}
