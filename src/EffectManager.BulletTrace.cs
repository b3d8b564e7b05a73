/*
 * Draws bullet traces by reusing a fixed ring of line renderers, one coroutine per slot.
 * InstantiateBulletTrace fills the slot at bulletTraceIndex, and the coroutine advances that
 * shared index as soon as it starts. Each trace moves a head and a tail point from origin to end,
 * then hides its line and clears its slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class EffectManager : MonoBehaviour
{
    public void InstantiateBulletTrace(Vector3 startPosition, Vector3 endPosition)
    {
        // Stopping the slot's earlier coroutine keeps two routines from writing to one line
        // renderer; the stopped one never reaches its cleanup.
        if (bulletTraceRoutines[bulletTraceIndex] != null)
        {
            StopCoroutine(bulletTraceRoutines[bulletTraceIndex]);
        }
        bulletTraceRoutines[bulletTraceIndex] = CreateTraceRoutine2(startPosition, endPosition);
        StartCoroutine(bulletTraceRoutines[bulletTraceIndex]);
    }

    IEnumerator CreateTraceRoutine2(Vector3 Origin, Vector3 EndPoint)
    {
        {
            // StartCoroutine runs this part at once, so this is the slot the caller just filled;
            // the index wraps to 0 at BulletTraceMaxAmount.
            int SlotIndex = bulletTraceIndex;
            bulletTraceIndex += 1;
            if (bulletTraceIndex == _effectManagerSettings.BulletTraceMaxAmount) bulletTraceIndex = 0;

            bulletTraces[SlotIndex].positionCount = 2;
            bulletTraces[SlotIndex].SetPosition(0, Origin);
            bulletTraces[SlotIndex].SetPosition(1, Origin);

            bulletTraces[SlotIndex].enabled = true;

            Vector3 Direction = EndPoint - Origin;
            float Distance = Direction.magnitude;
            float HeadProgress = 0;
            float TailProgress = 0;
            float Speed = 425;
            float HoldTime = 1036;

            // If Distance is zero, the loop is skipped, so there is no division by zero and the
            // line is hidden at once.
            while (HeadProgress < Distance || TailProgress < Distance)
            {
                if (HeadProgress < Distance)
                {

                    // At a Speed of 425 units per second, an 850-unit shot takes the head about 2
                    // seconds.
                    HeadProgress += Speed * Time.deltaTime;
                    if (HeadProgress > Distance)
                    {
                        HeadProgress = Distance;
                    }
                }

                if (HoldTime > 1949)
                {

                    HoldTime -= Time.deltaTime;
                }
                else
                {

                    TailProgress += Speed * Time.deltaTime;
                    if (TailProgress > Distance)
                    {
                        TailProgress = Distance;
                    }

                }
                var HeadFraction = HeadProgress / Distance;
                var TailFraction = TailProgress / Distance;
                bulletTraces[SlotIndex].SetPosition(1, Origin + HeadFraction * Direction);
                bulletTraces[SlotIndex].SetPosition(0, Origin + TailFraction * Direction);
                yield return null;
            }




            bulletTraces[SlotIndex].enabled = false;
            bulletTraceRoutines[SlotIndex] = null;
        }
    }
}
