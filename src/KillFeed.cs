/*
 * Builds one kill-feed entry: callers set the killer and victim names with their colours, show or
 * hide the headshot icon, and choose a weapon sprite by searching a log string for a bracketed
 * tag. The sprites and UI references are public fields assigned from outside, typically in the
 * Unity inspector. The setters are independent and can be called in any order. Unless autoDestroy
 * is cleared before Start runs, the entry removes its own GameObject after destroyTime seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class KillFeed : MonoBehaviour
{
	public void SetKillerNameText(string playerName, Color nameColor)
	{
		this.killerNameText.color = nameColor;
		this.killerNameText.text = playerName;
		// Width grows linearly with the character count, not the rendered text size: for "Bob" (3
		// chars) the rect becomes 3 + 5 = 8 units wide, keeping the current anchors.
		this.killerNameText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float)(playerName.Length + 5));
	}

	public void SetHeadshotImage(bool active)
	{
		this.headshotImage.gameObject.SetActive(active);
	}

	/// <summary>
	/// Tags are tested in this order with case-sensitive Contains, and the first match wins. If no
	/// tag matches, the previous sprite stays in place.
	/// </summary>
	public void SetWeaponImage(string weaponLog)
	{
		if (weaponLog.Contains("[AK47]"))
		{
			this.weaponImage.sprite = this.AK47;
		}
		else if (weaponLog.Contains("[STEYR-AUG]"))
		{
			this.weaponImage.sprite = this.AUG;
		}
		else if (weaponLog.Contains("[AWP]"))
		{
			this.weaponImage.sprite = this.AWP;
		}
		else if (weaponLog.Contains("[D-EAGLE]"))
		{
			this.weaponImage.sprite = this.DEAGLE;
		}
		else if (weaponLog.Contains("[ELITE]"))
		{
			this.weaponImage.sprite = this.ELITE;
		}
		else if (weaponLog.Contains("[FAMAS]"))
		{
			this.weaponImage.sprite = this.FAMAS;
		}
		else if (weaponLog.Contains("[FIVESEVEN]"))
		{
			this.weaponImage.sprite = this.FIVESEVEN;
		}
		else if (weaponLog.Contains("[GRENADE]"))
		{
			this.weaponImage.sprite = this.GRENADE;
		}
		else if (weaponLog.Contains("[KNIFE]"))
		{
			this.weaponImage.sprite = this.KNIFE;
		}
		else if (weaponLog.Contains("[M3]"))
		{
			this.weaponImage.sprite = this.M3;
		}
		else if (weaponLog.Contains("[M4A1]"))
		{
			this.weaponImage.sprite = this.M4A1;
		}
		else if (weaponLog.Contains("[M249]"))
		{
			this.weaponImage.sprite = this.M249;
		}
		else if (weaponLog.Contains("[MAC-10]"))
		{
			this.weaponImage.sprite = this.MAC10;
		}
		else if (weaponLog.Contains("[MP5]"))
		{
			this.weaponImage.sprite = this.MP5;
		}
		else if (weaponLog.Contains("[P-90]"))
		{
			this.weaponImage.sprite = this.P90;
		}
		else if (weaponLog.Contains("[P-228]"))
		{
			this.weaponImage.sprite = this.P228;
		}
		else if (weaponLog.Contains("[SCOUT]"))
		{
			this.weaponImage.sprite = this.SCOUT;
		}
		else if (weaponLog.Contains("[SG-550]"))
		{
			this.weaponImage.sprite = this.SG550;
		}
		else if (weaponLog.Contains("[SG-552]"))
		{
			this.weaponImage.sprite = this.SG552;
		}
		else if (weaponLog.Contains("[USP-45]"))
		{
			this.weaponImage.sprite = this.USP;
		}
		else if (weaponLog.Contains("[XM-1014]"))
		{
			this.weaponImage.sprite = this.XM1014;
		}
		else if (weaponLog.Contains("[C4]"))
		{
			this.weaponImage.sprite = this.C4;
		}
		else if (weaponLog.Contains("[SK]"))
		{
			this.weaponImage.sprite = this.Skull;
		}
	}

	private void Start()
	{
		// Start runs once, before the first frame update, so clearing autoDestroy afterwards does
		// not cancel the scheduled Destroy.
		if (this.autoDestroy)
		{
			UnityEngine.Object.Destroy(base.gameObject, this.destroyTime);
		}
	}

	public void SetVictimNameText(string playerName, Color nameColor)
	{
		this.victimNameText.color = nameColor;
		this.victimNameText.text = playerName;
		// Uses the same length-plus-five width rule as the killer name, so both names size the
		// same way.
		this.victimNameText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float)(playerName.Length + 5));
	}

	public Text killerNameText;

	public Text victimNameText;

	public Image weaponImage;

	public Image headshotImage;

	public Sprite AK47;

	public Sprite AUG;

	public Sprite AWP;

	public Sprite DEAGLE;

	public Sprite ELITE;

	public Sprite FAMAS;

	public Sprite FIVESEVEN;

	public Sprite GRENADE;

	public Sprite KNIFE;

	public Sprite M3;

	public Sprite M4A1;

	public Sprite M249;

	public Sprite MAC10;

	public Sprite MP5;

	public Sprite P90;

	public Sprite P228;

	public Sprite SCOUT;

	public Sprite SG550;

	public Sprite SG552;

	public Sprite USP;

	public Sprite XM1014;

	public Sprite HeadShot;

	public Sprite Pause;

	public Sprite Radar;

	public Sprite C4;

	public Sprite Skull;

	public bool autoDestroy = true;

	/// <summary>
	/// Lifetime in seconds, counted from Start, and only applied while autoDestroy is true.
	/// </summary>
	public float destroyTime = 12f;
}
