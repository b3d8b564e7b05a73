// Stand-in for Unity's Application, Screen, Input, Cursor and QualitySettings: the device is this
// process; no touch or key is down unless the host says so, and a URL is only logged.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Where PlayerPrefs and saved files go; the environment setting PERSISTENT_DATA_PATH points it elsewhere.</summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");

        public static bool isEditor => false;

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static SystemLanguage systemLanguage => SystemLanguage.English;

        public static int targetFrameRate { get; set; } = -1;

        public static string unityVersion => "stand-in";

        public static string version => "1.0";

        /// <summary>The player settings' application identifier and product name, which the host sets.</summary>
        public static string identifier { get; set; } = "";

        public static string productName { get; set; } = "";

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public enum SystemLanguage
    {
        Afrikaans,
        Arabic,
        Catalan,
        Dutch,
        English,
        French,
        Hebrew,
        Latvian,
        Russian,
        Swedish,
        Turkish,
        Ukrainian,
        Vietnamese,
        ChineseTraditional
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class QualitySettings
    {
        public static int qualityLevel { get; private set; }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            qualityLevel = index;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        public static CursorLockMode lockState { get; set; }
    }
}
