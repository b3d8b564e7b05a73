/*
 * Drives an options screen that loads saved settings into its UI controls and writes changes back
 * to PlayerPrefs. InitializeOptions reads each stored value or a default and applies it to the
 * language, quality level, look sensitivity and menu music volume. It also moves the matching text
 * or slider to that value. The public Click_ and Change_ methods take a control's new value, apply
 * it the same way and save it under the same key. The selected language is held as languageInt, an
 * index into arr_Languages, which also decides whether the previous and next buttons are
 * interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class OptionsPanel : MonoBehaviour
{

    [SerializeField] Text input_language;

    [Space] [SerializeField] Button btn_language_previous;
    [SerializeField] Button btn_language_next;

    [Space] [SerializeField] Slider sldr_quality;
    [SerializeField] Slider sldr_touchSpeed;
    [SerializeField] Slider sldr_menuMusic;



    /// <summary>
    /// The saved "SelectedLanguages" value is an index into this array, so reordering or inserting
    /// entries changes which language an existing save selects.
    /// </summary>
    string[] arr_Languages = new string[] { "English", "Turkish", "German", "Russian", "French", "Swedish", "Arabic" };



    enum Direction { Next, Previous }



    // --- Variables ---
    private int languageInt;
    private int qualityInt;
    private float touchSpeedFloat;
    private float resMod;
    


    void InitializeLanguage(string resName)
    {
        input_language.text = resName;
    }

    void InitializeQuality(int resInt)
    {
        sldr_quality.value = resInt;
    }

    void InitializeTouchSpeed(float resFloat)
    {
        sldr_touchSpeed.value = resFloat;
    }

    void InitializeMenuMusicVolume(float resFloat)
    {
        sldr_menuMusic.value = resFloat;
    }




    int GetQualityInt() { return (int)sldr_quality.value; }

    /// <summary>
    /// Scales the stored original size by a factor chosen from qualityInt and goes fullscreen; with
    /// quality 0 and an original of 1920x1080 this gives 1152x648, and any level above 2 falls back
    /// to 0.8.
    /// </summary>
    void SetResolutionWS()
    {
        switch (qualityInt)
        {
            case 0: resMod = 0.6f; break;
            case 1: resMod = 0.8f; break;
            case 2: resMod = 1.0f; break;
            default: resMod = 0.8f; break;
        }

        Screen.SetResolution((int)((PlayerPrefs.GetInt("OriginalWidth")) * resMod), (int)((PlayerPrefs.GetInt("OriginalHeight")) * resMod), true);
    }


    void SetLanguage()
    {
        // Uses the first entry instead when the localization source has no language by the
        // selected name.
        LocalizationManager.CurrentLanguage = LocalizationManager.HasLanguage(arr_Languages[languageInt], true, true, true) ? arr_Languages[languageInt] : arr_Languages[0];
    }






    #region Buttons

    #region LanguageButtons
    /// <summary>
    /// Steps forward only while not at the last entry; after the step, Next is disabled once the
    /// last index is reached, e.g. moving from 5 to 6 turns Next off. Previous is re-enabled in
    /// every case.
    /// </summary>
    public void Click_Options_Language_Next()
    {
        SoundManager.Instance.PlayClickSound();

        if (languageInt < arr_Languages.Length - 1)
        {
            ActivateButton(Direction.Next, true);
            languageInt += 1;

            InitializeLanguage(arr_Languages[languageInt]);
            PlayerPrefs.SetInt("SelectedLanguages", languageInt);
            SetLanguage();


            if (languageInt < arr_Languages.Length - 1)
            {
                ActivateButton(Direction.Next, true);  
            }else
            {
                ActivateButton(Direction.Next, false);
            }

        }

        ActivateButton(Direction.Previous, true);
    }

    /// <summary>
    /// Mirrors the next handler: steps back only above index 0, disables Previous on reaching 0 and
    /// always re-enables Next.
    /// </summary>
    public void Click_Options_Language_Previous()
    {
        SoundManager.Instance.PlayClickSound();

        if (languageInt > 0)
        {
            languageInt -= 1;

            InitializeLanguage(arr_Languages[languageInt]);
            PlayerPrefs.SetInt("SelectedLanguages", languageInt);
            SetLanguage();

            if (languageInt > 0)
            {
                ActivateButton(Direction.Previous, true);
            }
            else
            {
                ActivateButton(Direction.Previous, false);
            }

        }

        ActivateButton(Direction.Next, true);
    }
    #endregion



    #region Options

    #region Quality
    /// <summary>
    /// The slider value is truncated to an int, applied as the quality level along with its
    /// expensive changes, saved, and then used to resize the screen.
    /// </summary>
    public void Change_Options_Quality()
    {
        int _currentQualityInt = GetQualityInt();

        qualityInt = _currentQualityInt;

        QualitySettings.SetQualityLevel(qualityInt, true);
        PlayerPrefs.SetInt("Quality", qualityInt);

        SetResolutionWS();
    }
    #endregion

    #region TouchSpeed
    /// <summary>
    /// Both look sensitivity fields get the same value, saved under the key InitializeOptions reads
    /// back.
    /// </summary>
    public void Change_Options_TouchSpeed()
    {
        touchSpeedFloat = sldr_touchSpeed.value;
        PlayerPrefsStore.LookSensitivity = touchSpeedFloat;
        PlayerPrefsStore.BaseLookSensitivity = touchSpeedFloat;

        PlayerPrefs.SetFloat("MouseSensitivity", touchSpeedFloat);
    }
    #endregion

    #region MenuMusicVolume
    public void Change_Options_MenuMusicVolume()
    {
        SoundManager.Instance.MainThemeSource.volume = sldr_menuMusic.value;
        // Saves the volume read back from the source rather than the raw slider value.
        PlayerPrefs.SetFloat("MenuMusicVolume", SoundManager.Instance.MainThemeSource.volume);
    }
    #endregion

    #endregion

    #endregion


    /// <summary>
    /// Defaults when a key is absent: language index 0, quality 1, sensitivity 0.4 and volume 1.
    /// Unlike the quality handler, this does not resize the screen.
    /// </summary>
    public void InitializeOptions()
    {
        languageInt = PlayerPrefs.HasKey("SelectedLanguages") ? PlayerPrefs.GetInt("SelectedLanguages") : 0;
        InitializeLanguage(arr_Languages[languageInt]);
        SetLanguage();

        qualityInt = PlayerPrefs.HasKey("Quality") ? PlayerPrefs.GetInt("Quality") : 1;
        QualitySettings.SetQualityLevel(qualityInt);
      
        InitializeQuality(qualityInt);

        touchSpeedFloat = PlayerPrefs.HasKey("MouseSensitivity") ? PlayerPrefs.GetFloat("MouseSensitivity") : 0.4f;
        PlayerPrefsStore.LookSensitivity = (touchSpeedFloat);
        PlayerPrefsStore.BaseLookSensitivity = (touchSpeedFloat);
        InitializeTouchSpeed(touchSpeedFloat);

        SoundManager.Instance.MainThemeSource.volume = PlayerPrefs.HasKey("MenuMusicVolume") ? PlayerPrefs.GetFloat("MenuMusicVolume") : 1f;
        InitializeMenuMusicVolume(SoundManager.Instance.MainThemeSource.volume);
    }


    void ActivateButton(Direction buttonName, bool state)
    {
        switch (buttonName)
        {
            case Direction.Next:
                btn_language_next.interactable = state;
                break;

            case Direction.Previous:
                btn_language_previous.interactable = state;
                break;
        }
    }
}
