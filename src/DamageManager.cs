/*
 * Turns pooled raycast results published on the message bus into damage. HandleBodyHits sends hits
 * tagged "Body" to ApplyBodyHit and all other hits to tutorial enemy body parts. The three
 * subscribe methods register the same handler, and the two detach methods remove it.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Damage Manager", menuName = "Managers/DamageManager/TeamDeathMatch")]
public class DamageManager : ScriptableObject
{
    protected HitBox _hitBox;

    protected virtual void ApplyBodyHit(RaycastHit hit, ParticleState state)
    {
        _hitBox = hit.transform.GetComponent<HitBox>();
        // Damage applies when the source's Rank differs from the target's TeamIndex. In FreeForAll
        // mode it applies to every hit, including teammates.
        if (state.Rank != _hitBox.playerNetwork.TeamIndex ||
                RoomController.Instance.currentGameMode.gameMode == GameMode2.FreeForAll)
        {
            // Fills the shared buffer in order: count, body part as an int, then zero.
            _hitDataList[0] = state.Count;
            _hitDataList[1] = (int)_hitBox.bodyPart;
            _hitDataList[2] = 0;
            _hitBox.Damage(_hitDataList, state.Velocity);
            MessageBus.Publish<Envelope2>(Envelope2.FromContentProperty(default(DamageEventOptions)));
        }
    }

    protected virtual void HandleBodyHits(RaycastResultPool pool)
    {
        // When the source is inactive, every hit in the result is ignored.
        if (pool.Result.Source.IsActive)
        {
            for (int i = 0; i < pool.Result.Hits.Count; i++)
            {
                if (pool.Result.Hits[i].transform.CompareTag("Body"))
                {
                    ApplyBodyHit(pool.Result.Hits[i], pool.Result.Source);
                }
                else
                {
                    DamageTutorialEnemy(pool.Result.Hits[i]);
                }
            }
        }
    }

    private void DamageTutorialEnemy(RaycastHit hit)
    {
        // Outside the tutorial room, non-body hits do nothing, as do objects without a
        // Tutorial_EnemyBodyPart.
        if (RoomController.Instance.IsTutorialRoom)
        {
            Tutorial_EnemyBodyPart bodyPart = hit.transform.GetComponent<Tutorial_EnemyBodyPart>();
            if (bodyPart != null)
            {
                bodyPart.GetDamage();
            }
        }
    }

    public virtual void SubscribeBodyHits()
    {
        MessageBus.Subscribe<RaycastResultPool>(HandleBodyHits);
    }

    public virtual void AttachBodyHits()
    {
        MessageBus.Subscribe<RaycastResultPool>(HandleBodyHits);
    }

    public virtual void SubscribeBodyHitsOnStart()
    {
        MessageBus.Subscribe<RaycastResultPool>(HandleBodyHits);
    }

    public virtual void DetachBodyHits()
    {
        MessageBus.Unsubscribe<RaycastResultPool>(HandleBodyHits);
    }

    public virtual void DetachBodyHitsLate()
    {
        MessageBus.Unsubscribe<RaycastResultPool>(HandleBodyHits);
    }

    /// <summary>
    /// Reused on every hit, so Damage receives the same array instance each time.
    /// </summary>
    protected int[] _hitDataList = new int[3];
}
