/*
 * Drives a lightning effect through a chain of one-shot coroutines that share the light, the
 * camera background and one bolt sprite. Each Refresh method looks for a GameObject named after
 * the saved player name plus a fixed suffix. If it finds one, that object's Camera becomes
 * gunCamera, two delays are rolled, and, unless coroutineRunning is set, a first routine is
 * started and its handle is kept in flashChain. If the object is missing, the method sets the
 * light and sprite to its own fixed states, stops the stored handle and clears the flag. Each
 * Create routine lights or darkens one flash, waits lightDuration, restores the background, then
 * starts the next routine and ends. The effect therefore continues only while each link starts
 * another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LightningScript : MonoBehaviour {
    // The refresh copies below read the saved player name under this key and roll the flash delay
    // from this range.
    public string playerNameKey;
    public float minFlashDelay, maxFlashDelay;
    /// <summary>
    /// Rolled again by every Refresh that finds its object, so each successful lookup replaces the
    /// previous value.
    /// </summary>
    float currentFlashDelay;
    // The chain a refresh started, which a refresh that finds no camera stops.
    Coroutine flashChain;
    /// <summary>
    /// The lookup runs on every call, so calling again after the object appears or disappears
    /// switches between starting the chain and stopping it.
    /// </summary>
    private void RefreshFromCameraMatrix() {
        // GameObject.Find matches active objects by exact name, e.g. a saved name Player1 gives
        // the search name Player1_CameraToWorldMatrix.
        GameObject cameraObject = GameObject.Find( PlayerPrefs.GetString( playerNameKey ) + "_CameraToWorldMatrix" );
        if ( cameraObject != null ) {
            // currentTotalDelay is rolled from minWaitTime to maxWaitTime and renewed on every
            // successful lookup.
            currentTotalDelay = UnityEngine.Random.Range( minWaitTime, maxWaitTime );
            // With minFlashDelay 0.5 and maxFlashDelay 1.5, the float overload of Random.Range
            // gives a value from 0.5 to 1.5, both ends included.
            currentFlashDelay = UnityEngine.Random.Range( minFlashDelay, maxFlashDelay );
            // The found object must carry a Camera; if GetComponent finds none, the next line
            // throws when it sets the background color.
            gunCamera = cameraObject.GetComponent<Camera>();
            // Setting the normal color here clears any lightning tint on the newly assigned camera
            // before the next flash sets its own.
            gunCamera.backgroundColor = mainBackgroundColor;
            // The flag keeps repeated refreshes from starting a second CreateHideRoutineC chain next to
            // the first.
            if ( !coroutineRunning ) {
                flashChain = StartCoroutine( CreateHideRoutineC() );
                // coroutineRunning is shared by every Refresh method, so once any of them has
                // started a chain, the others skip their own start until a failed lookup clears
                // the flag.
                coroutineRunning = true;
            }
        } else {
            // With no camera found, gunCamera keeps the value from an earlier lookup. The chain a
            // refresh started is stopped, and the flag cleared so a later lookup starts it again.
            lightObject.enabled = false;
            // This variant leaves the bolt sprite visible while the light is off.
            lightningSpriteRenderer.enabled = true;
            // The check limits the stop to a handle that this class stored on an earlier start.
            if ( coroutineRunning ) {
                StopCoroutine( flashChain );
                coroutineRunning = false;
            }
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateHideRoutineJ() );
        }
    }
    /// <summary>
    /// Produces one flash and then hands off. It lights the scene, tints the background and shows a
    /// random bolt for lightDuration seconds. It then restores the light, background and sprite and
    /// starts CreateHideRoutineC. The body ends in yield break, so each start gives exactly one
    /// flash, and the chain goes on only through the routine it starts.
    /// </summary>
    private IEnumerator CreateFlashRoutine() {
        while ( true ) {
            lightObject.enabled = true;
            // Intensity is rolled again on each flash, between minIntensity and maxIntensity.
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            // gunCamera must already hold a camera from a successful Refresh; the routine tints it
            // directly and has no check of its own.
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to Length - 1; an empty lightningSprites array leaves index 0 out of range.
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            // Both integer rolls exclude the maximum: flashTimer is -100 to 99 and strikeTimer is
            // 12 to 27, e.g. rolls of -37 and 20 place the bolt at (-37, 20, 75).
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            // One value serves all three axes, so the bolt scales without stretching.
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            // The position is set in world coordinates on the renderer's own transform, not
            // relative to the camera.
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            // WaitForSeconds counts scaled time, so the flash lasts longer while Time.timeScale is
            // below 1 and does not end while it is 0.
            yield return new WaitForSeconds( lightDuration );
            // Everything is restored before the handoff, so the next routine starts from a dark
            // scene with the normal background.
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            // StartCoroutine runs the next routine up to its first yield before it returns, so the
            // next flash is already lit before this routine ends.
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// One flash at depth 642 using sprite index 1 or higher. After the wait it restores only the
    /// background and leaves the light and sprite on, then hands off to CreateHideRoutineC.
    /// </summary>
    private IEnumerator CreateHideRoutine() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            // Starting at index 1 skips the first sprite and needs at least two sprites; with one,
            // Random.Range(1, 1) returns 1, which is past the end.
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            // flashTimer is 117 to 125 and strikeTimer is -79 to -2, e.g. rolls of 120 and -30
            // place the bolt at (120, -30, 642).
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            // The light and sprite stay enabled here, so the bolt remains visible until a later
            // routine switches them.
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// One flash placed at depth 1999 that never uses the first sprite. It hands off to
    /// CreateHideRoutineC after the light, background and sprite are restored.
    /// </summary>
    private IEnumerator CreateFadeRoutine() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            // Depth 1999 is the farthest z of the placements used in this class.
            flashTimer = UnityEngine.Random.Range( 29, -60 );
            strikeTimer = UnityEngine.Random.Range( -52, -95 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1999f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            // Light, tint and sprite all go off before the handoff, so the next link starts from a
            // dark scene.
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Switches only the light; the sprite and background keep whatever state the last routine left
    /// them in.
    /// </summary>
    private void StartUnlit() {
        lightObject.enabled = false;
    }
    /// <summary>
    /// Same depth-642 placement and same ending as CreateHideRoutine, with the light and sprite
    /// left on, but this one hands off to CreatePulseRoutineC.
    /// </summary>
    private IEnumerator CreatePulseRoutine() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            StartCoroutine( CreatePulseRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Identical in every step to CreateFlashRoutine: a depth-75 bolt from any sprite, everything
    /// off afterwards, then CreateHideRoutineC.
    /// </summary>
    private IEnumerator CreateFlashRoutineB() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// A dark link. The light and sprite are switched off before the wait while the background
    /// still takes the lightning color, so only the tint shows for lightDuration. The sprite is
    /// moved to depth 1476 but stays hidden. Afterwards the light is switched on, and
    /// CreatePulseRoutineC follows.
    /// </summary>
    private IEnumerator CreateFadeRoutineB() {
        while ( true ) {
            lightObject.enabled = false;
            // Intensity is rolled even though the light is off, because it takes effect when the
            // light is enabled after the wait.
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            // Any sprite index from 0 may be chosen here, so this link needs only one sprite.
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -113, -59 );
            strikeTimer = UnityEngine.Random.Range( 32, -86 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1476f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            // The light comes on with the intensity rolled before the wait, while the sprite stays
            // hidden.
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreatePulseRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// One flash at depth 1999 that never uses the first sprite. Everything is restored and
    /// switched off before CreateHideRoutineC takes over.
    /// </summary>
    private IEnumerator CreateHideRoutineB() {
        // Every step matches CreateFadeRoutine, so the two behave the same as links.
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 29, -60 );
            strikeTimer = UnityEngine.Random.Range( -52, -95 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1999f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// A depth-1999 flash using sprite index 1 or higher that switches everything off afterwards.
    /// It hands off to CreatePulseRoutineC, which in turn leads to CreateHideRoutineC.
    /// </summary>
    private IEnumerator CreatePulseRoutineB() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 29, -60 );
            strikeTimer = UnityEngine.Random.Range( -52, -95 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1999f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreatePulseRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Uses the placement at depth 642. Afterwards the light stays on while the sprite is hidden,
    /// and CreateHideRoutineC takes over.
    /// </summary>
    private IEnumerator CreateHideRoutineK() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            // flashTimer is 117 to 125 and strikeTimer is -79 to -2, as in the other depth-642
            // links.
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// A dark link at depth 75. The light and sprite are off while the lightning tint shows for
    /// lightDuration, and any sprite index may be picked. Afterwards the light comes on with the
    /// rolled intensity, and CreatePulseRoutineC takes over.
    /// </summary>
    private IEnumerator CreateFadeRoutineC() {
        while ( true ) {
            lightObject.enabled = false;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreatePulseRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// One flash at depth 642 that never uses the first sprite, then CreateHideRoutineC takes over.
    /// Several other routines end by starting this one.
    /// </summary>
    private IEnumerator CreatePulseRoutineC() {
        // Reached from CreatePulseRoutine, CreateFadeRoutineB, CreatePulseRoutineB,
        // CreateFadeRoutineC and CreateFadeRoutineD.
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            // Switching everything off here means that links arriving with the light left on still
            // end dark before CreateHideRoutineC.
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Same effect as TurnOnLight and TurnOnLightB.
    /// </summary>
    private void EnableLight() {
        lightObject.enabled = true;
    }
    /// <summary>
    /// A dark link at depth 1999 that may pick any sprite. The light is enabled after the wait, and
    /// CreatePulseRoutineC follows.
    /// </summary>
    private IEnumerator CreateFadeRoutineD() {
        while ( true ) {
            lightObject.enabled = false;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 29, -60 );
            strikeTimer = UnityEngine.Random.Range( -52, -95 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1999f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreatePulseRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Same lookup rules as RefreshFromCameraMatrix with a different suffix. When the object is
    /// found, it starts CreateHideRoutineC.
    /// </summary>
    private void RefreshFromNetworkDiscovery() {
        GameObject cameraObject = GameObject.Find( PlayerPrefs.GetString( playerNameKey ) + "NetworkDiscovery StartAsServer already started" );
        if ( cameraObject != null ) {
            currentTotalDelay = UnityEngine.Random.Range( minWaitTime, maxWaitTime );
            currentFlashDelay = UnityEngine.Random.Range( minFlashDelay, maxFlashDelay );
            gunCamera = cameraObject.GetComponent<Camera>();
            gunCamera.backgroundColor = mainBackgroundColor;
            // If another Refresh has already set coroutineRunning, this call only replaces the
            // camera and delays, and the chain already running tints the newly assigned gunCamera
            // on its next flash.
            if ( !coroutineRunning ) {
                flashChain = StartCoroutine( CreateHideRoutineC() );
                coroutineRunning = true;
            }
        } else {
            // With the object missing, this variant turns the light and sprite on rather than off.
            lightObject.enabled = true;
            lightningSpriteRenderer.enabled = true;
            if ( coroutineRunning ) {
                StopCoroutine( flashChain );
                coroutineRunning = false;
            }
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateFadeRoutineB() );
            StopCoroutine( CreateHideRoutineC() );
        }
    }
    /// <summary>
    /// A dark link at depth 75 with any sprite. Afterwards the light is on, and CreatePulseRoutineD
    /// follows, which ends by starting CreateHideRoutineC.
    /// </summary>
    private IEnumerator CreateFadeRoutineE() {
        while ( true ) {
            lightObject.enabled = false;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreatePulseRoutineD() );
            yield break;
        }
    }
    /// <summary>
    /// A depth-642 flash using sprite index 1 or higher. Everything goes off afterwards, and
    /// CreateFlashRoutineF takes over, the same routine that RefreshFromTimeText starts.
    /// </summary>
    private IEnumerator CreateHideRoutineD() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateFlashRoutineF() );
            yield break;
        }
    }
    /// <summary>
    /// Follows the lookup pattern of RefreshFromCameraMatrix, but its first link is
    /// CreateFlashRoutineF, and a missing object leaves both the light and the sprite off.
    /// </summary>
    private void RefreshFromTimeText() {
        // The suffix is appended as is and not passed to string.Format, so its braces and newline
        // must appear literally in the object's name.
        GameObject cameraObject = GameObject.Find( PlayerPrefs.GetString( playerNameKey ) + "Time: {0}\nText: {1}" );
        if ( cameraObject != null ) {
            currentTotalDelay = UnityEngine.Random.Range( minWaitTime, maxWaitTime );
            currentFlashDelay = UnityEngine.Random.Range( minFlashDelay, maxFlashDelay );
            gunCamera = cameraObject.GetComponent<Camera>();
            gunCamera.backgroundColor = mainBackgroundColor;
            if ( !coroutineRunning ) {
                // Because the flag is shared, CreateFlashRoutineF is started here only when no
                // other Refresh has a chain marked as running.
                flashChain = StartCoroutine( CreateFlashRoutineF() );
                coroutineRunning = true;
            }
        } else {
            lightObject.enabled = false;
            lightningSpriteRenderer.enabled = false;
            if ( coroutineRunning ) {
                StopCoroutine( flashChain );
                coroutineRunning = false;
            }
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( RumbleRoutine() );
        }
    }
    private void TurnOnLight() {
        lightObject.enabled = true;
    }
    /// <summary>
    /// A dark link at depth 1999 using sprite index 1 or higher. Afterwards the light comes on, and
    /// CreatePulseRoutineD follows.
    /// </summary>
    private IEnumerator CreateFadeRoutineF() {
        while ( true ) {
            lightObject.enabled = false;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 29, -60 );
            strikeTimer = UnityEngine.Random.Range( -52, -95 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1999f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreatePulseRoutineD() );
            yield break;
        }
    }
    /// <summary>
    /// One flash at depth 642 that never uses the first sprite. Everything is switched off before
    /// CreateHideRoutineC takes over.
    /// </summary>
    private IEnumerator CreatePulseRoutineD() {
        // Reached from CreateFadeRoutineE and CreateFadeRoutineF.
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Every step matches CreatePulseRoutineD: a depth-642 flash, everything off, then
    /// CreateHideRoutineC.
    /// </summary>
    private IEnumerator CreateHideRoutineE() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Every step matches CreateFlashRoutine: depth 75, any sprite, everything off, then
    /// CreateHideRoutineC.
    /// </summary>
    private IEnumerator CreateFlashRoutineC() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// One flash at depth 1476 that never uses the first sprite. The light goes off but the sprite
    /// stays visible after the background is restored, and then CreateHideRoutineC takes over.
    /// </summary>
    private IEnumerator CreateFadeRoutineG() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            // flashTimer runs from -113 to -60; a roll of -80, for example, puts the bolt at x =
            // -80 and depth 1476.
            flashTimer = UnityEngine.Random.Range( -113, -59 );
            strikeTimer = UnityEngine.Random.Range( 32, -86 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1476f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Every step matches CreateFlashRoutine; CreateFadeRoutineH and CreateHideRoutineG both end by
    /// starting it.
    /// </summary>
    private IEnumerator CreateFlashRoutineD() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Same effect as StartUnlit, TurnOffLightB and TurnOffLightC.
    /// </summary>
    private void TurnOffLight() {
        lightObject.enabled = false;
    }
    /// <summary>
    /// The light is on during the wait but the sprite is hidden. The sprite is shown afterwards
    /// with the position and scale rolled here, and then CreateHideRoutineC takes over.
    /// </summary>
    private IEnumerator CreateHideRoutineF() {
        // Reached from CreateHideRoutineH and CreateFadeRoutineI.
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            // The sprite is hidden before it is moved and scaled, so it reappears after the wait
            // already in its new place.
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Same lookup rules as RefreshFromCameraMatrix. When the object is found, it starts
    /// CreateHideRoutineC.
    /// </summary>
    private void RefreshFromLaunchNumber() {
        GameObject cameraObject = GameObject.Find( PlayerPrefs.GetString( playerNameKey ) + "LaunchNumber" );
        if ( cameraObject != null ) {
            currentTotalDelay = UnityEngine.Random.Range( minWaitTime, maxWaitTime );
            currentFlashDelay = UnityEngine.Random.Range( minFlashDelay, maxFlashDelay );
            gunCamera = cameraObject.GetComponent<Camera>();
            gunCamera.backgroundColor = mainBackgroundColor;
            if ( !coroutineRunning ) {
                flashChain = StartCoroutine( CreateHideRoutineC() );
                coroutineRunning = true;
            }
        } else {
            // With the object missing, this variant keeps the light on and hides the sprite.
            lightObject.enabled = true;
            lightningSpriteRenderer.enabled = false;
            if ( coroutineRunning ) {
                StopCoroutine( flashChain );
                coroutineRunning = false;
            }
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateFadeRoutineB() );
            StopCoroutine( SputterRoutine() );
        }
    }
    /// <summary>
    /// Every step matches CreateFlashRoutine.
    /// </summary>
    private IEnumerator CreateFlashRoutineE() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Same lookup rules as RefreshFromCameraMatrix. When the object is found, it starts
    /// CreateHideRoutineC.
    /// </summary>
    private void RefreshFromNetworkManager() {
        GameObject cameraObject = GameObject.Find( PlayerPrefs.GetString( playerNameKey ) + "NetworkManager:" );
        if ( cameraObject != null ) {
            currentTotalDelay = UnityEngine.Random.Range( minWaitTime, maxWaitTime );
            currentFlashDelay = UnityEngine.Random.Range( minFlashDelay, maxFlashDelay );
            gunCamera = cameraObject.GetComponent<Camera>();
            gunCamera.backgroundColor = mainBackgroundColor;
            if ( !coroutineRunning ) {
                flashChain = StartCoroutine( CreateHideRoutineC() );
                coroutineRunning = true;
            }
        } else {
            // With the object missing, the light goes off and the sprite stays shown, as in
            // RefreshFromCameraMatrix.
            lightObject.enabled = false;
            lightningSpriteRenderer.enabled = true;
            if ( coroutineRunning ) {
                StopCoroutine( flashChain );
                coroutineRunning = false;
            }
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateFadeRoutineD() );
            StopCoroutine( CreateHideRoutineC() );
        }
    }
    /// <summary>
    /// The light is on but the sprite is hidden during the wait at depth 642, so only light and
    /// tint show. Afterwards the light stays on, and CreateFlashRoutineD follows.
    /// </summary>
    private IEnumerator CreateFadeRoutineH() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 117, 126 );
            strikeTimer = UnityEngine.Random.Range( -79, -1 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 642f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateFlashRoutineD() );
            yield break;
        }
    }
    private void TurnOffLightB() {
        lightObject.enabled = false;
    }
    /// <summary>
    /// A dark link at depth 1999 with any sprite. Afterwards the light is on, and
    /// CreateFlashRoutineD follows.
    /// </summary>
    private IEnumerator CreateHideRoutineG() {
        while ( true ) {
            lightObject.enabled = false;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( 29, -60 );
            strikeTimer = UnityEngine.Random.Range( -52, -95 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1999f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateFlashRoutineD() );
            yield break;
        }
    }
    /// <summary>
    /// A full flash at depth 1476 using sprite index 1 or higher. Afterwards the light stays on and
    /// the sprite hides, and CreateHideRoutineF follows, whose own flash shows no sprite until its
    /// wait ends.
    /// </summary>
    private IEnumerator CreateHideRoutineH() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -113, -59 );
            strikeTimer = UnityEngine.Random.Range( 32, -86 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1476f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineF() );
            yield break;
        }
    }
    /// <summary>
    /// Every step matches CreateFlashRoutine. It is the first link that RefreshFromTimeText starts,
    /// and it follows CreateHideRoutineD.
    /// </summary>
    private IEnumerator CreateFlashRoutineF() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
    private void TurnOffLightC() {
        lightObject.enabled = false;
    }
    /// <summary>
    /// A dark link at depth 1476 using sprite index 1 or higher. Afterwards the light comes on, and
    /// CreateHideRoutineF follows.
    /// </summary>
    private IEnumerator CreateFadeRoutineI() {
        while ( true ) {
            lightObject.enabled = false;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -113, -59 );
            strikeTimer = UnityEngine.Random.Range( 32, -86 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1476f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineF() );
            yield break;
        }
    }
    /// <summary>
    /// A full flash at depth 75 with any sprite. The light stays on afterwards while the sprite
    /// hides, and CreateFadeRoutineC follows, which leads through CreatePulseRoutineC to
    /// CreateHideRoutineC.
    /// </summary>
    private IEnumerator CreateHideRoutineI() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 0, lightningSprites.Length ) ];
            flashTimer = UnityEngine.Random.Range( -100, 100 );
            strikeTimer = UnityEngine.Random.Range( 12, 28 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 75f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = true;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateFadeRoutineC() );
            yield break;
        }
    }
    /// <summary>
    /// Same lookup rules as RefreshFromCameraMatrix. When the object is found, it starts
    /// CreateHideRoutineC.
    /// </summary>
    private void RefreshFromTileOffset() {
        GameObject cameraObject = GameObject.Find( PlayerPrefs.GetString( playerNameKey ) + "_TileMaxOffs" );
        if ( cameraObject != null ) {
            currentTotalDelay = UnityEngine.Random.Range( minWaitTime, maxWaitTime );
            currentFlashDelay = UnityEngine.Random.Range( minFlashDelay, maxFlashDelay );
            gunCamera = cameraObject.GetComponent<Camera>();
            gunCamera.backgroundColor = mainBackgroundColor;
            if ( !coroutineRunning ) {
                flashChain = StartCoroutine( CreateHideRoutineC() );
                coroutineRunning = true;
            }
        } else {
            // With the object missing, the light stays on and the sprite is hidden.
            lightObject.enabled = true;
            lightningSpriteRenderer.enabled = false;
            if ( coroutineRunning ) {
                StopCoroutine( flashChain );
                coroutineRunning = false;
            }
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( CreateHideRoutine() );
        }
    }
    /// <summary>
    /// Same lookup rules as RefreshFromCameraMatrix. The suffix begins with a quote character that
    /// is part of the searched name. When the object is found, it starts CreateHideRoutineC.
    /// </summary>
    private void RefreshFromCallText() {
        // The lookup uses the saved name plus the quoted suffix, so an object found here must be
        // named with that quote character in place.
        GameObject cameraObject = GameObject.Find( PlayerPrefs.GetString( playerNameKey ) + "\" call." );
        if ( cameraObject != null ) {
            currentTotalDelay = UnityEngine.Random.Range( minWaitTime, maxWaitTime );
            currentFlashDelay = UnityEngine.Random.Range( minFlashDelay, maxFlashDelay );
            gunCamera = cameraObject.GetComponent<Camera>();
            gunCamera.backgroundColor = mainBackgroundColor;
            if ( !coroutineRunning ) {
                flashChain = StartCoroutine( CreateHideRoutineC() );
                coroutineRunning = true;
            }
        } else {
            // With the object missing, the light goes off and the sprite stays shown.
            lightObject.enabled = false;
            lightningSpriteRenderer.enabled = true;
            StopCoroutine( CreateFlashRoutineC() );
            if ( coroutineRunning ) {
                StopCoroutine( flashChain );
                coroutineRunning = false;
            }
            StopCoroutine( CreateHideRoutineC() );
            StopCoroutine( SputterRoutine() );
        }
    }
    private void TurnOnLightB() {
        lightObject.enabled = true;
    }
    /// <summary>
    /// One flash at depth 1476 that never uses the first sprite. Everything is switched off before
    /// CreateHideRoutineC takes over.
    /// </summary>
    private IEnumerator CreateHideRoutineJ() {
        while ( true ) {
            lightObject.enabled = true;
            lightObject.intensity = UnityEngine.Random.Range( minIntensity, maxIntensity );
            gunCamera.backgroundColor = lightningBackgroundColor;
            lightningSpriteRenderer.enabled = true;
            lightningSpriteRenderer.sprite = lightningSprites[ UnityEngine.Random.Range( 1, lightningSprites.Length ) ];
            // flashTimer runs from -113 to -60, so this bolt always sits at x below -59.
            flashTimer = UnityEngine.Random.Range( -113, -59 );
            strikeTimer = UnityEngine.Random.Range( 32, -86 );
            lightningOffset = new Vector3( flashTimer, strikeTimer, 1476f );
            flashIntensity = UnityEngine.Random.Range( minSize, maxSize );
            lightningSpriteRenderer.transform.position = lightningOffset;
            lightningSpriteRenderer.transform.localScale = new Vector3( flashIntensity, flashIntensity, flashIntensity );
            yield return new WaitForSeconds( lightDuration );
            lightObject.enabled = false;
            gunCamera.backgroundColor = mainBackgroundColor;
            lightningSpriteRenderer.enabled = false;
            StartCoroutine( CreateHideRoutineC() );
            yield break;
        }
    }
}
