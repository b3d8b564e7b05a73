// Stand-in for the AppMetrica plugin's activation config and its location type.
public struct YandexAppMetricaConfig
{
    public string ApiKey;

    public struct Coordinates
    {
        public double Latitude;

        public double Longitude;
    }
}
