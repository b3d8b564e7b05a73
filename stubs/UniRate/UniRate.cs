// Stand-in for the UniRate rate-prompt asset: counts uses (one per launch) and logged events in
// PlayerPrefs, prompts when the thresholds are met and opens the store page through
// Application.OpenURL. The prompt is a native dialog: here it is logged and closed unanswered.
using System;
using UnityEngine;

public class UniRate : MonoBehaviour
{
    const string UsesKey = "UniRateUseCount";
    const string EventsKey = "UniRateEventCount";
    const string FirstUsedKey = "UniRateFirstUsed";
    const string RemindedKey = "UniRateLastReminded";

    static UniRate instance;

    public string applicationBundleID = "";
    public string appStoreID = "";
    public string applicationName = "";
    public string applicationVersion = Application.version;
    public int usesUntilPrompt = 10;
    public int eventsUntilPrompt = 10;
    public float daysUntilPrompt = 3f;
    public float usesPerWeekForPrompt;
    public float remindPeriod = 1f;

    /// <summary>The live controller, made (and kept across scenes) on first use.</summary>
    public static UniRate RateController
    {
        get
        {
            if (!instance)
            {
                instance = new GameObject("UniRateManager").AddComponent<UniRate>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public int usesCount => PlayerPrefs.GetInt(UsesKey, 0);

    public int eventCount => PlayerPrefs.GetInt(EventsKey, 0);

    public float daysFromFirstUse => DaysSince(FirstUsedKey);

    public float usesPerWeek => usesCount / Math.Max(daysFromFirstUse / 7f, 1f);

    public bool waitingByRemindLater => PlayerPrefs.HasKey(RemindedKey);

    public float leftRemindDays => remindPeriod - DaysSince(RemindedKey);

    /// <summary>An identifier or name left empty is taken from the application, as the asset does.</summary>
    void Awake()
    {
        applicationBundleID = applicationBundleID == "" ? Application.identifier : applicationBundleID;
        applicationName = applicationName == "" ? Application.productName : applicationName;
    }

    void Start()
    {
        if (!PlayerPrefs.HasKey(FirstUsedKey))
        {
            PlayerPrefs.SetString(FirstUsedKey, DateTime.Now.Ticks.ToString());
        }
        PlayerPrefs.SetInt(UsesKey, usesCount + 1);
    }

    static float DaysSince(string key)
    {
        return PlayerPrefs.HasKey(key) ? (float)(DateTime.Now - new DateTime(long.Parse(PlayerPrefs.GetString(key)))).TotalDays : 0f;
    }

    bool ShouldPrompt()
    {
        return usesCount >= usesUntilPrompt && eventCount >= eventsUntilPrompt && daysFromFirstUse >= daysUntilPrompt
            && usesPerWeek >= usesPerWeekForPrompt && (!waitingByRemindLater || leftRemindDays <= 0f);
    }

    public void LogEvent(bool canPromptNow)
    {
        PlayerPrefs.SetInt(EventsKey, eventCount + 1);
        if (canPromptNow && ShouldPrompt())
        {
            PromptIfNetworkAvailable();
        }
    }

    public void RateIfNetworkAvailable()
    {
        Application.OpenURL("market://details?id=" + applicationBundleID);
    }

    public void PromptIfNetworkAvailable()
    {
        Debug.Log("UniRate: rate " + applicationName + " " + applicationVersion + "? (closed, remind later)");
        PlayerPrefs.SetString(RemindedKey, DateTime.Now.Ticks.ToString());
    }

    public void Reset()
    {
        foreach (string key in new[] { UsesKey, EventsKey, FirstUsedKey, RemindedKey })
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
}
