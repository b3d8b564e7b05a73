/*
 * Runs a lightning flash and a delayed follow-up as hand-written step-by-step coroutines that read
 * and write fields on the shared LightningScript owner. Each one keeps an integer State, where 0
 * is the first step, 1 is the resume step and -1 means finished. The flash step turns the light
 * and a randomly placed, scaled sprite on, then waits lightDuration before turning them off and
 * starting the hide routine. The delayed enumerator waits currentFlashDelay, then starts the fade
 * routine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LightningScript : MonoBehaviour
{
    private sealed partial class LightningFlashRoutine
    {
        internal LightningScript owner;
        internal object CurrentValue;
        internal bool IsDisposing;
        internal int State;

        /// <summary>
        /// Each call runs one step; true hands CurrentValue to Unity to wait on, false ends the
        /// coroutine.
        /// </summary>
        public bool MoveNextFlashOn()
        {
            int state = State;
            // State is cleared before the step runs, so a step that does not set it again leaves
            // the routine finished.
            State = -1;
            switch (state)
            {
                case 0:
                    owner.lightObject.enabled = true;
                    owner.lightObject.intensity = Random.Range(owner.minIntensity, owner.maxIntensity);
                    owner.gunCamera.backgroundColor = owner.lightningBackgroundColor;
                    owner.lightningSpriteRenderer.enabled = true;
                    owner.lightningSpriteRenderer.sprite = owner.lightningSprites[Random.Range(1, owner.lightningSprites.Length)];
                    // The integer overload of Random.Range excludes the maximum, so flashTimer is
                    // 40 to 77 and strikeTimer is -107 to 22; both become the sprite's x and y.
                    owner.flashTimer = Random.Range(40, 78);
                    owner.strikeTimer = Random.Range(-107, 23);
                    owner.lightningOffset = new Vector3(owner.flashTimer, owner.strikeTimer, 1817f);
                    owner.flashIntensity = Random.Range(owner.minSize, owner.maxSize);
                    owner.lightningSpriteRenderer.transform.position = owner.lightningOffset;
                    owner.lightningSpriteRenderer.transform.localScale = new Vector3(owner.flashIntensity, owner.flashIntensity, owner.flashIntensity);
                    CurrentValue = new WaitForSeconds(owner.lightDuration);
                    // While disposing, State stays -1, so the next call returns false.
                    if (!IsDisposing)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    owner.lightObject.enabled = false;
                    owner.gunCamera.backgroundColor = owner.mainBackgroundColor;
                    owner.lightningSpriteRenderer.enabled = false;
                    // The hide routine runs as its own coroutine, so this one can end immediately.
                    owner.StartCoroutine(owner.CreateHideRoutineC());
                    State = -1;
                    break;
            }
            return false;
        }
    }

    private sealed class DelayedCoroutineEnumerator : IEnumerator, System.IDisposable, IEnumerator<object>
    {
        internal LightningScript Owner;
        internal object CurrentValue;
        internal bool IsDisposing;
        internal int State;

        public DelayedCoroutineEnumerator()
        {
        }

        object IEnumerator.Current
        {
            get { return CurrentValue; }
        }

        object IEnumerator<object>.Current
        {
            get { return CurrentValue; }
        }

        /// <summary>
        /// With State at -1, a later MoveNext matches no case and returns false.
        /// </summary>
        public void Dispose()
        {
            IsDisposing = true;
            State = -1;
        }

        /// <summary>
        /// Restarting needs a new instance.
        /// </summary>
        public void Reset()
        {
            throw new System.NotSupportedException();
        }

        public bool MoveNext()
        {
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    // The delay is read when this step runs, not when the enumerator is built.
                    CurrentValue = new WaitForSeconds(Owner.currentFlashDelay);
                    if (!IsDisposing)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.StartCoroutine(Owner.CreateFadeRoutineH());
                    State = -1;
                    break;
            }
            return false;
        }
    }

    private sealed partial class DisposableEnumerator
    {
        internal LightningScript Owner;
        internal object CurrentValue;
        internal bool Disposing;
        internal int State;
    }
}
