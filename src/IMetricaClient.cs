/// <summary>
/// Analytics client contract. Callers activate it with a YandexAppMetricaConfig, then report
/// events, errors and referrers, control sessions, location, timeout, logging and sending, and read
/// the API key and session count. ConfigReceived raises a config, and LastConfig is nullable.
/// </summary>
public interface IMetricaClient
{
    event ConfigCallback ConfigReceived;

    System.Nullable<YandexAppMetricaConfig> LastConfig { get; }
    void ReportError(string message);
    void Activate(YandexAppMetricaConfig config);
    void ResumeSession();
    void PauseSession();
    void ReportEvent(string message);
    void ReportEvent(string message, System.Collections.Generic.Dictionary<string, object> parameters);
    void SetUserAttribute(string key, string value);
    void SetStatisticsSending(bool enabled);
    void SetLocation(YandexAppMetricaConfig.Coordinates coordinates);
    void SetSessionTimeout(uint seconds);
    void SetLogEnabled(bool enabled);
    void ReportReferrer(string referrer);
    void Flush();
    void ReportCustomError(string name, string reason);

    bool IsEnabled { get; set; }
    string ApiKey { get; }
    int SessionCount { get; }
}
