/*
 * Shows a flashbang blinding effect for the player. When isBlinded turns true, Update starts
 * Effect once; Effect plays the clip, makes the overlay fully opaque, then clears the flags after
 * effectTimer. Meanwhile Update fades the overlay's alpha toward zero each frame. Start must find
 * the overlay and audio objects before either uses them.
 */
using UnityEngine;
using System.Collections;

public class FlashbangEffectScript : MonoBehaviour
{
    [Header("Settings")]
    public float effectTimer = 10;
    public bool isBlinded;
    public float alphaTransitionMultiplier = 0.15f;
    public float blurTransitionMultiplier = 0.05f;
    /// <summary>
    /// Stops Update from starting a new coroutine every frame while isBlinded stays true. Effect
    /// clears it afterwards.
    /// </summary>
    bool effectDone;

    PlayerNetwork _player;
    float alpha;
    float GaussianBlurAmount;

    [HideInInspector]
    [Header("Components")]
    public Camera effectCamera;
    [HideInInspector]
    public AudioSource flashbangAudio;
    [HideInInspector]
    public CanvasGroup flashbangImage;

    public AudioClip FlashBang;

    void Start()
    {
        _player = GetComponent<PlayerNetwork>();
        GameObject flashbangImageObject = GameObject.Find("FlashBang");
        if (flashbangImageObject != null)
        {
            flashbangImage = flashbangImageObject.GetComponent<CanvasGroup>();
        }
        GameObject flashbangAudioObject = GameObject.Find("ZeroStrike");
        if (flashbangAudioObject != null)
        {
            flashbangAudio = flashbangAudioObject.GetComponent<AudioSource>();
        }
        flashbangImage.alpha = 0f;
    }

    void Update()
    {
        if (_player.playerKilled)
        {
            alpha = 0f;
            flashbangImage.alpha = 0f;
            enabled = false;
            return;
        }
        else
        {
            enabled = true;
        }
   
        // The shown alpha lags one frame behind the decrement below. With the default 0.15
        // multiplier, alpha falls from 1 to 0 in about 6.7 seconds.
        flashbangImage.alpha = alpha;
        GaussianBlurAmount -= Time.deltaTime * blurTransitionMultiplier;
        alpha -= Time.deltaTime * alphaTransitionMultiplier;
        if (isBlinded && !effectDone)
        {
            StartCoroutine(Effect());
            effectDone = true;
        }
   
        if(GaussianBlurAmount < 0)
        {
            GaussianBlurAmount = 0;
        }
   
        if(alpha < 0)
        {
            alpha = 0;
        }
    }

    IEnumerator Effect()
    {
   
        // Setup varibles
        flashbangAudio.clip = FlashBang;
        flashbangAudio.Play();
   
        GaussianBlurAmount = 0.92f;
        alpha = 1f;

        // Wait till effect is done.
        yield return new WaitForSeconds(effectTimer);
        // With the default 10 second timer, this reset comes after the fade has ended. A blind set
        // during the wait is cleared here without replaying.
        isBlinded = false;
        effectDone = false;
    }
}
