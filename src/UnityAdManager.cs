/*
 * Keeps a single persistent ad component that initializes Unity Ads in Start when the platform
 * supports it, and shows the interstitial or rewarded placement only when the SDK reports it
 * ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdManager : MonoBehaviour
{
    #region UNITY
    private const string zoneId = "video";
    
    private const string rewardedZoneId = "rewardedVideo";

    private const string gameId = "UNITY_ADS_TEST_GAME_ID";
    
    private const string realGameId = "UNITY_ADS_GAME_ID";
    
    private static UnityAdManager instance;
    
    private void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId);
        }
    }

    /// <summary>
    /// The first instance claims the static slot; any later copy destroys its own GameObject.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    
    public static UnityAdManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Does nothing when the placement is not ready, and reports no result to the caller.
    /// </summary>
    public void UnityAds_ShowInterstitial()
    {
        if (Advertisement.IsReady(zoneId))
        {
            Advertisement.Show(zoneId);
        }
    }


    public void UnityAds_ShowRewarded()
    {
        if (Advertisement.IsReady(rewardedZoneId))
        {
            Advertisement.Show(rewardedZoneId);
        }
    }

    public bool IsUnityInterstitialReady()
    {
        return Advertisement.IsReady(zoneId);
    }

    public bool IsUnityRewardedReady()
    {
        return Advertisement.IsReady(rewardedZoneId);
    }
    #endregion
}
