// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here, so no placement is ever
// ready and Show only logs that nothing was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;

        public static void Initialize(string gameId)
        {
            Debug.Log("Unity Ads: initialize " + gameId);
        }

        public static bool IsReady(string placementId)
        {
            return false;
        }

        public static void Show(string placementId)
        {
            Debug.Log("Unity Ads: " + placementId + " is not ready, nothing shown");
        }
    }
}
