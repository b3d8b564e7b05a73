/*
 * Plays a lightning flash effect. Start launches four coroutines, and each one turns on a shared
 * Light, switches the camera background colour, shows a sprite with a random choice, position and
 * scale, and plays a sound. Each then undoes all of this after lightDuration seconds. Three of
 * them wait lightDuration before flashing, and one flashes at once. All four write the same
 * fields, renderer and light, so their flashes overlap and overwrite each other. Each bolt ends by
 * starting a routine that waits currentTotalDelay seconds and then sets coroutineRunning to false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class LightningScript : MonoBehaviour
{
	public float minWaitTime = 0.5f;
	public float maxWaitTime = 4f;
	
	/// <summary>
	/// The float overload of Random.Range can return either bound, so the light intensity lies
	/// within [minIntensity, maxIntensity].
	/// </summary>
	public float minIntensity = 0.5f;
	public float maxIntensity = 5f;
	
	public SpriteRenderer lightningSpriteRenderer;
	/// <summary>
	/// Must hold at least one sprite for LightningBolt and LightningBolt3, and at least two for
	/// LightningBolt2 and LightningBolt4, which index from 1.
	/// </summary>
	public Sprite[] lightningSprites;

    public AudioSource lightningSound;
	
    /// <summary>
    /// Bounds for the uniform sprite scale. Each flash picks one float from 50 to 80 and uses it
    /// for x, y and z.
    /// </summary>
    float minSize = 50;
	float maxSize = 80;

	/// <summary>
	/// Seconds each flash stays visible. It is also the delay before bolts 1, 2 and 4 first flash.
	/// </summary>
	public float lightDuration = 0.25f;
	
	/// <summary>
	/// Scratch values shared by all bolt coroutines: flashIntensity holds the sprite scale, and
	/// flashTimer and strikeTimer hold the x and y of its position.
	/// </summary>
	float flashIntensity;
    float flashTimer;
    float strikeTimer;

    /// <summary>
    /// Delay used by the three routines that the bolts start at their end. It has no initializer,
    /// so it starts at zero.
    /// </summary>
    float currentTotalDelay;

    Vector3 lightningOffset = new Vector3(0,0,75);
	
	public Light lightObject;

	public Camera gunCamera;
	public Color mainBackgroundColor;
	public Color lightningBackgroundColor;

	/// <summary>
	/// Every bolt loop tests this flag. It starts false, so each loop body is entered, and each
	/// body ends in yield break, so each bolt flashes once.
	/// </summary>
	bool coroutineRunning = false;
	
	void Start () 
	{
		// All four coroutines start in the same frame. LightningBolt3 flashes immediately, while
		// the others first wait lightDuration.
		StartCoroutine(LightningBolt(lightningSprites));
        StartCoroutine(LightningBolt2(lightningSprites));
        StartCoroutine(LightningBolt3());
        StartCoroutine(LightningBolt4(lightningSprites));
    }
    void Update()
    {


    }

    //IENUMERATORS LOCATED BELOW
    IEnumerator LightningBolt(Sprite[] lightningSprt)
	{
		while(!coroutineRunning)
		{
			yield return new WaitForSeconds(lightDuration);

			lightObject.enabled = true;
			lightObject.intensity = UnityEngine.Random.Range(minIntensity, maxIntensity);
			
			if(gunCamera!=null)
			{
				gunCamera.backgroundColor = lightningBackgroundColor;
			}
			
			lightningSpriteRenderer.enabled = true;
			// Integer Random.Range excludes its maximum, so this picks any index from 0 to Length
			// - 1.
			lightningSpriteRenderer.sprite = lightningSprt[UnityEngine.Random.Range(0, lightningSprt.Length)];

			// The integer ranges give x from -56 to 53 and y from 75 to 90. For example, 10 and 80
			// place the sprite at (10, 80, 1050).
			flashTimer = (float)UnityEngine.Random.Range(-56, 54);
			strikeTimer= (float)UnityEngine.Random.Range(75, 91);
			lightningOffset = new Vector3(flashTimer, strikeTimer, 1050f);

			flashIntensity = UnityEngine.Random.Range(minSize, maxSize);
			
			lightningSpriteRenderer.transform.position = lightningOffset;
			lightningSpriteRenderer.transform.localScale = new Vector3(flashIntensity,flashIntensity,flashIntensity);
		    lightningSound.Play();
			
			yield return new WaitForSeconds(lightDuration);
			
			lightObject.enabled = false;
			if(gunCamera!=null)
				gunCamera.backgroundColor = mainBackgroundColor;
			lightningSpriteRenderer.enabled = false;
			
			// This routine runs on its own; the current coroutine ends right after starting it.
			StartCoroutine(CreateHideRoutineC());
			
			yield break;
		}
	}
    IEnumerator LightningBolt2(Sprite[] lightningSprt2)
    {
        while (!coroutineRunning)
        {
            yield return new WaitForSeconds(lightDuration);

            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range(minIntensity, maxIntensity);

            if (gunCamera != null)
            {
                gunCamera.backgroundColor = lightningBackgroundColor;
            }

            lightningSpriteRenderer.enabled = true;
            // Starting at 1 leaves out the first sprite. With four sprites, only indices 1 to 3
            // are picked.
            lightningSpriteRenderer.sprite = lightningSprt2[UnityEngine.Random.Range(1, lightningSprt2.Length)];

            // x runs from -108 to 66 and y from -86 to -23, which puts this bolt below the first
            // bolt's y band, at depth 1000.
            flashTimer = (float)UnityEngine.Random.Range(-108, 67);
            strikeTimer = (float)UnityEngine.Random.Range(-86, -22);
            lightningOffset = new Vector3(flashTimer, strikeTimer, 1000f);

            flashIntensity = UnityEngine.Random.Range(minSize, maxSize);

            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3(flashIntensity, flashIntensity, flashIntensity);
            lightningSound.Play();

            yield return new WaitForSeconds(lightDuration);

            lightObject.enabled = false;
            if (gunCamera != null)
                gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;

            StartCoroutine(SputterRoutine());

            yield break;
        }
    }
    IEnumerator LightningBolt3()
    {
        // Runs once, with no loop and no initial wait, so this bolt lights up as soon as Start
        // launches it.
        lightObject.enabled = true;
        lightObject.intensity = UnityEngine.Random.Range(minIntensity, maxIntensity);

        if (gunCamera != null)
        {
            gunCamera.backgroundColor = lightningBackgroundColor;
        }

        lightningSpriteRenderer.enabled = true;
        lightningSpriteRenderer.sprite = lightningSprites[UnityEngine.Random.Range(0, lightningSprites.Length)];

        flashTimer = (float)UnityEngine.Random.Range(-100, 100);
        strikeTimer = (float)UnityEngine.Random.Range(12, 28);
        lightningOffset = new Vector3(flashTimer, strikeTimer, 75f);

        flashIntensity = UnityEngine.Random.Range(minSize, maxSize);

        lightningSpriteRenderer.transform.position = lightningOffset;
        lightningSpriteRenderer.transform.localScale = new Vector3(flashIntensity, flashIntensity, flashIntensity);
        lightningSound.Play();

        yield return new WaitForSeconds(lightDuration);

        lightObject.enabled = false;
        if (gunCamera != null)
            gunCamera.backgroundColor = mainBackgroundColor;
        lightningSpriteRenderer.enabled = false;

        StartCoroutine(CreateHideRoutineG());
    }
    IEnumerator LightningBolt4(Sprite[] lightningSprt4)
    {
        while (!coroutineRunning)
        {
            yield return new WaitForSeconds(lightDuration);

            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range(minIntensity, maxIntensity);

            if (gunCamera != null)
            {
                gunCamera.backgroundColor = lightningBackgroundColor;
            }

            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprt4[UnityEngine.Random.Range(1, lightningSprt4.Length)];

            flashTimer = (float)UnityEngine.Random.Range(9, -21);
            strikeTimer = (float)UnityEngine.Random.Range(6, -21);
            // At z = 1954, this bolt sits furthest along z of the four bolts, which use 75, 1000,
            // 1050 and 1954.
            lightningOffset = new Vector3(flashTimer, strikeTimer, 1954f);

            flashIntensity = UnityEngine.Random.Range(minSize, maxSize);

            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3(flashIntensity, flashIntensity, flashIntensity);
            lightningSound.Play();

            yield return new WaitForSeconds(lightDuration);

            lightObject.enabled = false;
            if (gunCamera != null)
                gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;

            StartCoroutine(RumbleRoutine());

            yield break;
        }
    }
    IEnumerator CreateHideRoutineC()
	{
		// The loop body waits currentTotalDelay seconds, clears coroutineRunning and exits, so it
		// runs only once.
		while(true)
		{
			yield return new WaitForSeconds(currentTotalDelay);
			coroutineRunning = false;
			yield break;
		}
	}

	IEnumerator SputterRoutine()
	{
		// Same single wait-then-clear step as CreateHideRoutineC; LightningBolt2 starts this one.
		while(true)
		{
			yield return new WaitForSeconds(currentTotalDelay);
			coroutineRunning = false;
			yield break;
		}
	}
    IEnumerator RumbleRoutine()
    {
        // Same single wait-then-clear step again; LightningBolt4 starts this one.
        while (true)
        {
            yield return new WaitForSeconds(currentTotalDelay);
            coroutineRunning = false;
            yield break;
        }
    }
}
