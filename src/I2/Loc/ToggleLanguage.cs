/*
 * Three seconds after Start, and every three seconds after that, moves the current language to the
 * next one in the list and wraps around to the first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public class ToggleLanguage : MonoBehaviour
	{
		private void Start()
		{
			Invoke("test", 3f);
		}

		private void test()
		{
			List<string> allLanguages = LocalizationManager.GetAllLanguages();
			int num = allLanguages.IndexOf(LocalizationManager.CurrentLanguage);
			// An unlisted current language restarts at index 0; with three languages, index 2
			// wraps to (2+1)%3 = 0.
			if (num < 0)
			{
				num = 0;
			}
			else
			{
				num = (num + 1) % allLanguages.Count;
			}
			// With an empty list IndexOf returns -1, so the modulo is skipped and nothing is
			// assigned.
			if (allLanguages.Count > 0)
			{
				LocalizationManager.CurrentLanguage = allLanguages[num];
			}
			Invoke("test", 3f);
		}
	}
}
