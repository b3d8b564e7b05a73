// Stand-in for the AppMetrica plugin's AppMetrica component: Instance is the reporter for this
// platform, the Android bridge on Android and the no-op reporter elsewhere (whose events the
// base writes to the console).
using UnityEngine;

public class AppMetrica : MonoBehaviour
{
    private static MetricaBase instance;

    public static MetricaBase Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Application.platform == RuntimePlatform.Android ? (MetricaBase)new MetricaAndroidBridge() : new NoOpMetricaReporter();
            }
            return instance;
        }
    }
}
