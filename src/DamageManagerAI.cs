/*
 * Turns raycast hits into damage according to each hit box's tag. For "LocalHitBox" hits, a HitBox
 * is damaged unless the shot's Rank matches the owner's team index outside free-for-all. For
 * "HitBox" hits, a TacticalAI hit box is damaged when the shooter's and target's teams differ.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AI Damage Manager", menuName = "Managers/DamageManager/AI", order = 1)]
public class DamageManagerAI : DamageManager
{
    /// <summary>
    /// Holds the last AI hit box looked up and is overwritten on every weapon hit.
    /// </summary>
    TacticalAI.HitBox _aiHitBox;

    protected override void ApplyBodyHit(RaycastHit raycastHit, ParticleState infoHelper)
    {
        _hitBox = raycastHit.transform.GetComponent<HitBox>();
        // Damage is skipped when the shot's Rank equals the hit box owner's team index, except in
        // free-for-all.
        if (infoHelper.Rank != _hitBox.playerNetwork.TeamIndex ||
            RoomController.Instance.currentGameMode.gameMode == GameMode2.FreeForAll)
        {
            // Packs the hit as Count, body part index and 0 into the shared buffer, which each
            // call overwrites.
            _hitDataList[0] = infoHelper.Count;
            _hitDataList[1] = (int)_hitBox.bodyPart;
            _hitDataList[2] = 0;
            _hitBox.Damage(_hitDataList, infoHelper.Velocity, infoHelper.Index);
        }
    }

    protected void ApplyWeaponHitDamage(RaycastHit raycastHit, ParticleState infoHelper)
    {
        _aiHitBox = raycastHit.transform.GetComponent<TacticalAI.HitBox>();
        if (PlayerStatManager.Instance.Find(infoHelper.Index).PlayerTeamValue !=
            PlayerStatManager.Instance.Find(_aiHitBox.PlayerID).PlayerTeamValue)
        {
            // Damage is looked up by Count in the local player's weapon view.
            _aiHitBox.ApplyDamage(GameNetworkManager.Instance.LocalPlayer.WeaponView.GetWeaponDataByID(infoHelper.Count).Damage, 
                infoHelper.Index, infoHelper.Count);
            // Only active shots publish a damage event, and it carries default options.
            if (infoHelper.IsActive)
            {
                MessageBus.Publish<Envelope2>(Envelope2.FromContentProperty(default(DamageEventOptions)));
            }
        }
    }

    protected override void HandleBodyHits(RaycastResultPool rayCastList)
    {
        // Hits with neither tag are ignored, and every hit uses the same Source state.
        for (int i = 0; i < rayCastList.Result.Hits.Count; i++)
        {
            if (rayCastList.Result.Hits[i].transform.CompareTag("LocalHitBox"))
            {
                ApplyBodyHit(rayCastList.Result.Hits[i], rayCastList.Result.Source);
            }
            else if (rayCastList.Result.Hits[i].transform.CompareTag("HitBox"))
            {
                ApplyWeaponHitDamage(rayCastList.Result.Hits[i], rayCastList.Result.Source);
            }
        }
    }
}
