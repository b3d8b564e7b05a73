/*
 * Tutorial damage handling that only reacts to hits on objects tagged "TutorialBody". Each such
 * hit drops the practice target and counts it, and the count decides which tutorial trigger fires.
 * DetachBodyHits clears the count before running the base logic.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Tutorial Damage Manager", menuName = "Managers/DamageManager/Tutorial", order = 1)]
public class DamageManagerTutorial : DamageManager
{
    /// <summary>
    /// Counts targets dropped from the Normal state since the last DetachBodyHits, and picks which
    /// tutorial trigger fires.
    /// </summary>
    private int practiceTargetHitCount;

    protected override void HandleBodyHits(RaycastResultPool projectileDamageInfo)
    {
        for (int i = 0; i < projectileDamageInfo.Result.Hits.Count; i++)
        {
            // Hits on objects with any other tag are skipped, so only tutorial targets change the
            // count.
            if (projectileDamageInfo.Result.Hits[i].transform.CompareTag("TutorialBody"))
            {
                Headshot(projectileDamageInfo.Result.Hits[i], projectileDamageInfo.Result.Source);
            }
        }
    }

    public override void DetachBodyHits()
    {
        // The count is cleared before the base runs, so the next round starts again at the
        // first-hit trigger.
        practiceTargetHitCount = 0;
        base.DetachBodyHits();
    }

    private void Headshot(RaycastHit raycastHit, ParticleState bulletSender)
    {
        var practiceTarget = raycastHit.transform.GetComponent<PracticeTargetBehaviour>();

        // Targets not in Normal are ignored, so repeat bullets on a falling target add nothing.
        if (practiceTarget.currentRotationState != PracticeTargetBehaviour.RotationState.Normal) return;

        practiceTarget.StartDrop();
        practiceTargetHitCount++;

        // Trace: hit 1 fires HitWithSecondary, hits 2–3 set dontGetUp, and hit 4 and any later hit
        // fire Completed.
        if (practiceTargetHitCount == 1)
        {
            Tutorial_Manager.Instance.TriggerControl(Tutorial_Manager.TriggerType.HitWithSecondary);
        }
        else
        {
            practiceTarget.dontGetUp = true;
        }

        if (practiceTargetHitCount >= 4)
        {
            Tutorial_Manager.Instance.TriggerControl(Tutorial_Manager.TriggerType.Completed);
        }
    }
}
