/*
 * Empty Unity component; it imports the Facebook SDK namespace but uses nothing from it.
 */
using UnityEngine;
using Facebook.Unity;

public class FBInterstitialAd : MonoBehaviour
{
}
