/// <summary>
/// Delegate taking a YandexAppMetricaConfig; IMetricaClient's ConfigReceived event uses this type.
/// </summary>
public delegate void ConfigCallback(YandexAppMetricaConfig config);
