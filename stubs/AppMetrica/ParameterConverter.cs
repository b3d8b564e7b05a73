// Stand-in for the AppMetrica plugin's converter of its config and location into Java objects.
using UnityEngine;

public static class ParameterConverter
{
    public static AndroidJavaObject ToAndroidLocation(YandexAppMetricaConfig.Coordinates coordinates)
    {
        AndroidJavaObject location = new AndroidJavaObject("android.location.Location", "");
        location.Call("setLatitude", coordinates.Latitude);
        location.Call("setLongitude", coordinates.Longitude);
        return location;
    }

    public static AndroidJavaObject ToAndroidConfig(YandexAppMetricaConfig config, AndroidJavaClass metricaClass)
    {
        return new AndroidJavaObject("com.yandex.metrica.YandexMetricaConfig", config.ApiKey);
    }
}
