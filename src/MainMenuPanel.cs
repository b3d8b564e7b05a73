/*
 * Handles main menu button clicks. Each one plays a click sound and switches panels through the
 * shared menu singleton. The weapon shop opens its panel after a one-second delay. Free gold hides
 * the clicked object during a rewarded ad, then adds gold and restores it.
 */
using System.Collections;
using UnityEngine;

public class MainMenuPanel : MonoBehaviour
{
	private IEnumerator panelRoutine;

	public void Click_Options()
	{
		SoundManager.Instance.PlayClickSound();
		CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Options);
	}

	public void Click_WeaponShop()
	{
		CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.MainMenu);
		SoundManager.Instance.PlayClickSound();
		// Stopping the pending delay keeps repeated clicks from queuing more than one switch to
		// the weapon panel.
		if (panelRoutine != null)
		{
			StopCoroutine(panelRoutine);
		}
		panelRoutine = PanelDelayRoutine();
		StartCoroutine(panelRoutine);
	}

	public void Click_ModeSelect()
	{
		SoundManager.Instance.PlayClickSound();
		CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Mode);
	}

	public void Click_FreeGold(GameObject targetObject)
	{
		SoundManager.Instance.PlayClickSound();
		// When no rewarded ad is ready, the click only plays the sound.
		if (UnityAdManager.Instance.IsUnityRewardedReady())
		{
			targetObject.SetActive(false);
			UnityAdManager.Instance.UnityAds_ShowRewarded();
			StartCoroutine(GoldRewardRoutine(targetObject));
		}
	}

	private IEnumerator PanelDelayRoutine()
	{
		yield return new WaitForSeconds(1f);
		CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Weapon);
	}

	private IEnumerator GoldRewardRoutine(GameObject targetObject)
	{
		yield return new WaitForSeconds(1f);
		PlayerProfile.Instance.AddGold(1);
		CriStrike_MainMenu.Instance.topPanel.UpdatePlayerProfilePanel();
		// The object comes back only after the one gold is added and the top panel shows the new
		// total.
		targetObject.SetActive(true);
		SoundManager.Instance.PlayCashRegisterSound();
	}
}
