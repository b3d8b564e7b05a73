/*
 * Forwards analytics calls from Unity to a Java SDK class through static JNI calls on an
 * AndroidJavaClass handle. Either activate method creates that handle and activates the SDK with
 * the current Unity player activity. Until one of them runs, every other member does nothing, and
 * the getters return null, false or 0. The pause and resume hooks read the current activity again
 * on each call instead of keeping it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MetricaAndroidBridge : MetricaBase
{
    /// <summary>
    /// Null until activation. Each other member checks it first, so calls made earlier are dropped,
    /// not queued.
    /// </summary>
    AndroidJavaClass metricaClass;
    /// <summary>
    /// The dictionary reaches Java as a single string produced by DalroNix.JSONEncoder.Encode, so
    /// the Java overload receives text rather than a map.
    /// </summary>
    public override void ReportEvent(string message, Dictionary<string, object> parameters)
    {
        if (metricaClass != null)
            metricaClass.CallStatic("reportEvent", message, DalroNix.JSONEncoder.Encode(parameters));

    }

    public override string LibraryVersion
    {
        get
        {
            if (metricaClass != null)
                return metricaClass.CallStatic<string>("getLibraryVersion");

            return null;
        }
    }

    public override void SetLocation(YandexAppMetricaConfig.Coordinates coordinates)
    {
        if (metricaClass != null)
            metricaClass.CallStatic("setLocation", ParameterConverter.ToAndroidLocation(coordinates));

    }

    public override void ActivateYandexMetrica(YandexAppMetricaConfig config)
    {
        base.ActivateYandexMetrica(config);

        // A new handle is created on every activation call, so activating twice replaces the
        // previous handle.
        metricaClass = new AndroidJavaClass("com.yandex.metrica.YandexMetrica");

        // The using block disposes the UnityPlayer class handle once currentActivity has been read
        // and passed on.
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // The config is converted with metricaClass as an argument before activate runs, so
            // the handle must be assigned first.
            metricaClass.CallStatic("activate", activity, ParameterConverter.ToAndroidConfig(config, metricaClass));
        };
    }

    public override void PauseActivity()
    {
        if (metricaClass != null)
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                metricaClass.CallStatic("onPauseActivity", activity);
            };
        }

    }

    public override void ResumeActivity()
    {
        if (metricaClass != null)
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                metricaClass.CallStatic("onResumeActivity", activity);
            };
        }

    }

    public override void SetReportCrashesEnabled(bool enabled)
    {
        if (metricaClass != null)
            metricaClass.CallStatic("setReportCrashesEnabled", enabled);

    }

    public override void ActivateWithActivity(string apiKey)
    {
        base.ActivateWithActivity(apiKey);

        metricaClass = new AndroidJavaClass("com.yandex.metrica.YandexMetrica");

        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Activates with only the API key string instead of a converted config object.
            metricaClass.CallStatic("activate", activity, apiKey);
        };
    }

    public override void SetEnvironmentValue(string key, string value)
    {
        if (metricaClass != null)
            metricaClass.CallStatic("setEnvironmentValue", key, value);

    }

    public override void SetTrackLocation(bool enabled)
    {
        if (metricaClass != null)
            metricaClass.CallStatic("setTrackLocationEnabled", enabled);

    }

    public override void SetCustomAppVersion(string version)
    {
        if (metricaClass != null)
            metricaClass.CallStatic("setCustomAppVersion", version);

    }

    public override void ReportEvent(string message)
    {
        if (metricaClass != null)
            metricaClass.CallStatic("reportEvent", message);
    }

    public override void SetSessionTimeout(uint timeout)
    {
        // Java has no unsigned int, so the value is cast. Under default unchecked arithmetic,
        // values above int.MaxValue wrap, e.g. 3000000000 becomes -1294967296.
        if (metricaClass != null)
            metricaClass.CallStatic("setSessionTimeout", (int)timeout);

    }

    public override bool CollectInstalledApps
    {
        get
        {
            if (metricaClass != null)
                return metricaClass.CallStatic<bool>("getCollectInstalledApps");

            // Before activation this returns false, which cannot be told apart from collection
            // being disabled.
            return false;
        }

        set
        {
            // A value set before activation is neither sent nor stored.
            if (metricaClass != null)
                metricaClass.CallStatic("setCollectInstalledApps", value);
        }
    }

    public override void ReportError(string condition, string stackTrace)
    {
        if (metricaClass != null)
        {
            // The managed stack trace, prefixed with a newline, becomes the Throwable's message.
            // The condition goes to reportError as a separate argument.
            AndroidJavaObject throwable = new AndroidJavaObject("java.lang.Throwable", "\n" + stackTrace);
            metricaClass.CallStatic("reportError", condition, throwable);
        }
    }

    public override void SetLoggingEnabled()
    {
        if (metricaClass != null)
            metricaClass.CallStatic("setLoggingEnabled");

    }

    public override int LibraryApiLevel
    {
        get
        {
            if (metricaClass != null)
                return metricaClass.CallStatic<int>("getLibraryApiLevel");

            // Zero stands for "not activated" here, not a real API level reported by the SDK.
            return 0;
        }
    }

}
