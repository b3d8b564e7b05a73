/*
 * When invoked, replaces the {PLAYER_COLOR} placeholder in the current main translation with the
 * localized "Color/Red" term; empty or null text is left untouched.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
	public class CallbackNotification : MonoBehaviour
	{
		public void OnModifyLocalization()
		{
			if (!string.IsNullOrEmpty(Localize.MainTranslation))
			{
				string translation = LocalizationManager.GetTranslation("Color/Red", fixForRTL: true, 0, allowCategoryMistmatch: true);
				Localize.MainTranslation = Localize.MainTranslation.Replace("{PLAYER_COLOR}", translation);
			}
		}
	}
}
