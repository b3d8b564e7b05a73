// Stand-in for Unity Remote Settings (UnityEngine.RemoteSettings): no remote values are fetched here,
// so no key exists and each getter gives the caller's default.
namespace UnityEngine
{
    public static class RemoteSettings
    {
        public static bool HasKey(string key)
        {
            return false;
        }

        public static int GetCount()
        {
            return 0;
        }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            return defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return defaultValue;
        }
    }
}
