// Stand-in for the ad-mediation SDK's IronSourceEvents: the interstitial callbacks that the
// platform agent raises.
using System;

public class IronSourceEvents
{
    /// <summary>
    /// Only the two failure events below are ever raised here; in the SDK, native callbacks raise
    /// the rest too.
    /// </summary>
    public static event Action onInterstitialAdReadyEvent;
    public static event Action<CodedMessage> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<CodedMessage> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;

    public static void onInterstitialAdLoadFailed(CodedMessage error)
    {
        if (onInterstitialAdLoadFailedEvent != null)
        {
            onInterstitialAdLoadFailedEvent(error);
        }
    }

    public static void onInterstitialAdShowFailed(CodedMessage error)
    {
        if (onInterstitialAdShowFailedEvent != null)
        {
            onInterstitialAdShowFailedEvent(error);
        }
    }
}
