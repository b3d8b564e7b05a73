/*
 * Runs a planted bomb in the tutorial: Start plays the plant sound, updates the room's defuse UI
 * and shows the bomb mesh and light. Update counts bombTime down from 1.0 and starts beep
 * coroutines that get faster as it falls. The bomb's box trigger turns the defuse button on while
 * the player is inside and off when they leave. The pipReady flag makes sure only one beep
 * coroutine runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_C4 : MonoBehaviour
{
    public AudioClip BeepClip;
    public AudioClip explode;
    public AudioClip bombpl;
    public AudioClip c4armed;
    public AudioClip c4_plant;
    public GameObject c4point;
    public SkinnedMeshRenderer BombRenderer;
    [HideInInspector]
    public bool diffuse = false;
    Light c4Light;

    RoomController rc;
    bool pipReady = false;
    bool hasExploded = false;
    /// <summary>
    /// Fraction of the countdown left. Update subtracts deltaTime/45 each frame, so 1.0 runs out in
    /// about 45 seconds.
    /// </summary>
    public float bombTime = 1.0f;
    bool triggerWidened = false;
    Vector3 baseTriggerSize;


    private void OnTriggerStay(Collider c)	// El explosivo plantado permite desactivarlo 
    {
        if (c.CompareTag("Player"))
        {
            rc.DefuseUI.ChangeDefuseButtonActivation(true);
            if (!rc.colorDiffuse)
            {
                rc.colorDiffuse = true;
            }
        }
    }
    private void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            TutorialUIManager.Instance.BlinkDefuseButton();
            BoxCollider boxCollider = GetComponent<BoxCollider>();
            // The size is saved only once, so a repeated enter cannot save the already widened
            // size as the base.
            if (!triggerWidened)
            {
                baseTriggerSize = boxCollider.size;
                // Making X and Z five times larger means the player must move much farther out to
                // leave than to enter.
                boxCollider.size = new Vector3(baseTriggerSize.x * 5, baseTriggerSize.y, baseTriggerSize.z * 5);
                triggerWidened = true;
            }
            
        }

    }


    void Update()
    {
        if (!hasExploded)
        {
            // The bands below overlap slightly at their edges, but only one beep can start at a
            // time because each branch needs pipReady. For example, at 0.8 it beeps every 2.15
            // seconds.
            bombTime = bombTime - (Time.deltaTime / 45.0f);
        }
        if (bombTime > 0.550f && pipReady == true)
        {
            pipReady = false;
            StartCoroutine(Pip(2.0f, 0.15f));
        }
        if (bombTime > 0.310f && bombTime < 0.560f && pipReady == true)
        {
            pipReady = false;
            StartCoroutine(Pip(1.0f, 0.15f));
        }
        if (bombTime > 0.170f && bombTime < 0.320f && pipReady == true)
        {
            pipReady = false;
            StartCoroutine(Pip(0.35f, 0.1f));
        }
        if (bombTime > 0.100f && bombTime < 0.180f && pipReady == true)
        {
            pipReady = false;
            StartCoroutine(Pip(0.225f, 0.1f));
        }
        if (bombTime > 0.010f && bombTime < 0.110f && pipReady == true)
        {
            // DePip clears pipReady before its first yield, so this does not start twice.
            StartCoroutine(DePip(0.07f, 0.07f));
        }
    }

    private void OnTriggerExit(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            rc.DefuseUI.ChangeDefuseButtonActivation(false);
            TutorialUIManager.Instance.DisableBlinkingDefuseButton();
            rc.DefuseUI.Click_DefuseButton(false);
            if (triggerWidened)
            {
                // Restores the size saved on entry.
                GetComponent<BoxCollider>().size = baseTriggerSize;
                triggerWidened = false;
            }
        }
    }

    IEnumerator Pip(float time, float pipTime)
    {
        // Dims the light by one unit while waiting, then restores it with the beep.
        c4Light.intensity = c4Light.intensity - 1;
        yield return new WaitForSeconds(time);
        GetComponent<AudioSource>().PlayOneShot(BeepClip);
        c4Light.intensity = c4Light.intensity + 1;
        yield return new WaitForSeconds(pipTime);
        pipReady = true;
    }
    IEnumerator DePip(float time, float pipTime)
    {
        hasExploded = true;
        // Holding bombTime at 0.07 and setting hasExploded stops the countdown, so beeps repeat
        // every 0.14 seconds inside the final band.
        bombTime = 0.07f;
        pipReady = false;
        yield return new WaitForSeconds(time);
        GetComponent<AudioSource>().PlayOneShot(BeepClip);
        yield return new WaitForSeconds(pipTime);
        pipReady = true;
    }
    void Start()	// Explosivo plantado
    {
        rc = RoomController.Instance;
        GetComponent<AudioSource>().PlayOneShot(bombpl);
        rc.DefuseUI.ShowPlantedText(3.0f);
        rc.DefuseUI.ChangePlantButtonActivation(false);
        c4Light = c4point.GetComponent<Light>();
        pipReady = true;
        c4point.SetActive(true);
        BombRenderer.enabled = true;
        diffuse = false;
    }

}
