/*
 * Reads remote settings in Awake to pick a forced-update rule, a tutorial flag and a
 * cross-promotion game. Start, which runs after Awake, passes the force-update decision to the
 * main menu. Clicking the promo panel opens the chosen game's store page or, when no game was
 * chosen, shows a ready rewarded ad.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class RemoteSettingsScript : MonoBehaviour {
    private bool forceToUpdate;
    private float forceToUpdateVersion;
    private string crossPromoGameId;

    private bool TutorialText;

    public void Click_CrossPromoPanel()
    {
        // An empty id means Awake found no listed game that isn't already installed.
        if (crossPromoGameId != string.Empty)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + crossPromoGameId);
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Debug.Log("Go to apple store link");
            }
        }
        else if (UnityAdManager.Instance.IsUnityRewardedReady())
        {
            UnityAdManager.Instance.UnityAds_ShowRewarded();
        }
    }

    public bool IsAppInstalled(string bundleId)//Check game already were installed
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject obj_PackageManager = obj_Activity.Call<AndroidJavaObject>("getPackageManager");

        AndroidJavaObject intent = null;
        try
        {
            // A null intent and a thrown call both end in false, so a failed lookup counts as not
            // installed.
            intent = obj_PackageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", new object[1] { bundleId });
        }
        catch (System.Exception e)
        {
            Debug.Log("exception" + e.Message);
        }
        
        if (intent == null)
            return false;

        return true;
    }

	void Start()
	{
		// The panel shows only when the flag is set and the version, parsed as an
		// invariant-culture float, is lower, e.g. 1.2 against 1.5.
		CriStrike_MainMenu.Instance.SetForceToUpdatePanel(forceToUpdate && float.Parse(Application.version, CultureInfo.InvariantCulture) < forceToUpdateVersion);
	}

    void Awake ()
    {
        // Off Android both fields keep false and 0, so Start never shows the panel.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (RemoteSettings.HasKey ("forceToUpdateBool")) 
            {
                forceToUpdate = RemoteSettings.GetBool ("forceToUpdateBool");
            }
            if (RemoteSettings.HasKey ("forceToUpdateVersion")) 
            {
                forceToUpdateVersion = RemoteSettings.GetFloat ("forceToUpdateVersion");
            }
        }

        if (RemoteSettings.HasKey ("changeProtocol"))
        {
            TutorialText = RemoteSettings.GetBool ("changeProtocol");
        }

        List<string> linkGame = new List<string>();
        // Keys game0 to game(count-1) are tried, bounded by the total key count; a game counts
        // only on Android when not installed.
        for (int i = 0; i < RemoteSettings.GetCount(); i++)
        {
            if (RemoteSettings.HasKey("game" + i) && Application.platform == RuntimePlatform.Android && !IsAppInstalled(RemoteSettings.GetString("game" + i)))
            {
                linkGame.Add("game" + i);
            }
        }

        if (linkGame.Count > 0)
        {
            // The int upper bound is exclusive, so every listed game can be picked.
            int rand = Random.Range(0, linkGame.Count);
            crossPromoGameId = RemoteSettings.GetString(linkGame[rand]);
        }
        else
        {
            crossPromoGameId = string.Empty;
        }
    }

}
