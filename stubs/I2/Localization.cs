// Stand-in for I2 Localization (I2.Loc): the languages that the scene's language source holds, the
// current one kept in PlayerPrefs as I2 keeps it, and terms that come back as themselves (the game's
// translation tables live in its scenes). A language change localizes every Localize component again,
// as I2 does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static List<string> languages => UnityEngine.Object.FindObjectsOfType<LanguageSource>().SelectMany(s => s.mLanguages).ToList();

        internal static readonly List<RegisterGlobalParameters> ParamManagers = new List<RegisterGlobalParameters>();

        public static string CurrentLanguage
        {
            get { return PlayerPrefs.GetString("I2 Language", languages.FirstOrDefault()); }
            set
            {
                if (HasLanguage(value) && value != CurrentLanguage)
                {
                    PlayerPrefs.SetString("I2 Language", value);
                    foreach (Localize localize in UnityEngine.Object.FindObjectsOfType<Localize>())
                    {
                        localize.OnLocalize();
                    }
                }
            }
        }

        public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true, bool SkipDisabled = true)
        {
            return languages.Contains(Language);
        }

        public static List<string> GetAllLanguages(bool SkipDisabled = true)
        {
            return new List<string>(languages);
        }

        public static bool IsPlaying()
        {
            return true;
        }

        /// <summary>With no translation table loaded, the term is its own translation.</summary>
        public static string GetTranslation(string Term, bool fixForRTL = true, int maxLineLengthForRTL = 0, bool allowCategoryMistmatch = false)
        {
            return Term;
        }

        /// <summary>Replaces each {[NAME]} with the value that a registered parameter manager gives.</summary>
        internal static string ApplyParams(string translation)
        {
            return translation == null ? null : Regex.Replace(translation, @"\{\[(.*?)\]\}", m =>
            {
                foreach (RegisterGlobalParameters manager in ParamManagers)
                {
                    string value = manager.GetParameterValue(m.Groups[1].Value);
                    if (value != null)
                    {
                        return value;
                    }
                }
                return m.Value;
            });
        }
    }

    /// <summary>A scene's language source: the languages that its translations cover.</summary>
    public class LanguageSource : MonoBehaviour
    {
        public List<string> mLanguages = new List<string>();
    }

    [Serializable]
    public struct LocalizedString
    {
        public string mTerm;

        public static implicit operator string(LocalizedString s)
        {
            return s.ToString();
        }

        public static implicit operator LocalizedString(string term)
        {
            return new LocalizedString { mTerm = term };
        }

        public override string ToString()
        {
            return LocalizationManager.GetTranslation(mTerm);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TermsPopupAttribute : Attribute
    {
        public TermsPopupAttribute(string filter = "")
        {
        }
    }

    /// <summary>Shows its term's translation in the Text beside it, after its callback has had the
    /// chance to change MainTranslation.</summary>
    public class Localize : MonoBehaviour
    {
        public static string MainTranslation;

        public string Term;

        public EventCallback LocalizeCallBack = new EventCallback();

        void OnEnable()
        {
            OnLocalize();
        }

        public void OnLocalize()
        {
            if (string.IsNullOrEmpty(Term))
            {
                return;
            }
            MainTranslation = LocalizationManager.GetTranslation(Term);
            LocalizeCallBack.Execute(this);
            MainTranslation = LocalizationManager.ApplyParams(MainTranslation);
            Text label = GetComponent<Text>();
            if (label != null)
            {
                label.text = MainTranslation;
            }
        }
    }

    public class RegisterGlobalParameters : MonoBehaviour
    {
        public virtual void OnEnable()
        {
            if (!LocalizationManager.ParamManagers.Contains(this))
            {
                LocalizationManager.ParamManagers.Add(this);
            }
        }

        public virtual void OnDisable()
        {
            LocalizationManager.ParamManagers.Remove(this);
        }

        public virtual string GetParameterValue(string ParamName)
        {
            return null;
        }
    }

    public interface IResourceManager_Bundles
    {
        T LoadFromBundle<T>(string path) where T : UnityEngine.Object;
    }

    public class ResourceManager
    {
        public static readonly ResourceManager pInstance = new ResourceManager();

        public readonly List<IResourceManager_Bundles> mBundleManagers = new List<IResourceManager_Bundles>();
    }
}
