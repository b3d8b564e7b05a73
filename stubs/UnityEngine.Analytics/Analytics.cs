// Stand-in for Unity Analytics (UnityEngine.Analytics): a custom event is written to the console.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName)
        {
            Debug.Log("Analytics event: " + customEventName);
        }
    }
}
