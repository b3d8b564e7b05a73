/*
 * Button-friendly methods that switch the active language by name, but only after HasLanguage
 * confirms it, so an unknown name leaves the current language unchanged.
 */
using UnityEngine;

namespace I2.Loc
{
    public class Example_ChangeLanguage : MonoBehaviour
    {
        public void SetLanguage_English()
        {
            this.SetLanguage("English");
        }

        public void SetLanguage_French()
        {
            this.SetLanguage("French");
        }

        public void SetLanguage_Spanish()
        {
            this.SetLanguage("Spanish");
        }

        public void SetLanguage(string LangName)
        {
            if (LocalizationManager.HasLanguage(LangName, true, true, true))
            {
                LocalizationManager.CurrentLanguage = LangName;
            }
        }
    }
}
