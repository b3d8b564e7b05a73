/// <summary>
/// Exposes four fixed lowercase ad format identifiers as read-only static properties, each getter
/// returning the same string literal on every access.
/// </summary>
public static class AdFormats
{
    public static string RewardedVideo
    {
        get
        {
            return "rewardedvideo";
        }
    }

    public static string Interstitial
    {
        get
        {
            return "interstitial";
        }
    }

    public static string Offerwall
    {
        get
        {
            return "offerwall";
        }
    }

    public static string Banner
    {
        get
        {
            return "banner";
        }
    }
}
