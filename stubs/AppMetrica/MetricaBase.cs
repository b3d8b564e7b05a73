// Stand-in for the AppMetrica plugin's reporter base: every member the platform reporters override
// is virtual; an event or environment value that no reporter takes is written to the console.
using System.Collections.Generic;
using UnityEngine;

public class MetricaBase
{
    public virtual void ReportEvent(string message)
    {
        Debug.Log("AppMetrica event: " + message);
    }

    public virtual void ReportEvent(string message, Dictionary<string, object> parameters)
    {
        Debug.Log("AppMetrica event: " + message + " " + DalroNix.JSONEncoder.Encode(parameters));
    }

    public virtual void SetEnvironmentValue(string key, string value)
    {
        Debug.Log("AppMetrica environment: " + key + " = " + value);
    }

    public virtual void ActivateYandexMetrica(YandexAppMetricaConfig config)
    {
        Debug.Log("AppMetrica activated: " + config.ApiKey);
    }

    public virtual void ActivateWithActivity(string apiKey)
    {
        Debug.Log("AppMetrica activated: " + apiKey);
    }

    public virtual string LibraryVersion => null;
    public virtual int LibraryApiLevel => 0;
    public virtual int QueueLimit => 0;
    public virtual string ApiKey => null;
    public virtual bool CollectInstalledApps { get; set; }
    public virtual bool CollectLocation { get; set; }
    public virtual void SetLocation(YandexAppMetricaConfig.Coordinates coordinates) { }
    public virtual void PauseActivity() { }
    public virtual void ResumeActivity() { }
    public virtual void SetReportCrashesEnabled(bool enabled) { }
    public virtual void SetTrackLocation(bool enabled) { }
    public virtual void SetCustomAppVersion(string version) { }
    public virtual void SetSessionTimeout(uint timeout) { }
    public virtual void ReportError(string condition, string stackTrace) { }
    public virtual void SetLoggingEnabled() { }
    public virtual void SetCustomKey(string key, string value) { }
    public virtual void Flush() { }
    public virtual void SetLocationTracking(bool enabled) { }
    public virtual void Resume() { }
    public virtual void SetAppEnvironment(string environment) { }
    public virtual void SetAppEnvironmentValue(string key, string value) { }
    public virtual void Activate() { }
    public virtual void ApplyConfig(YandexAppMetricaConfig config) { }
    public virtual void SetDeviceId(string deviceId) { }
    public virtual void SetCrashReporting(bool enabled) { }
    public virtual void SetUserProfileId(string profileId) { }
    public virtual void SetDeviceIdWithParams(string deviceId, Dictionary<string, object> parameters) { }
}
