/*
 * Kills a tutorial enemy on its first reported hit. Both entry points release the weapon, play a
 * kill animation, switch off the hit colliders, activate the next tutorial areas and set
 * enemyDead. They ignore the hit zone, and differ in the PlayerKillAnimation flag and in which
 * weapon rigidbodies go non-kinematic. Awake caches the animator and area indicator that both
 * paths rely on.
 */
using UnityEngine;
public class Tutorial_Enemy : MonoBehaviour {

    public Collider[] headHitBoxes;
    public Collider[] torsoHitBoxes;
    public Collider[] limbsHitBoxes;
    private SoldierAnimator bodyAnimator;
    private Tutorial_AreaIndicator leftAreaDone;
    [SerializeField]
    private GameObject _weapon;
    [SerializeField]
    private Rigidbody[] _weaponRigidbodies;
    [HideInInspector]
    public bool enemyDead;
    private void DisablePlayerTriggers() {
        foreach (Collider headHitBox in headHitBoxes) {
            headHitBox.enabled = false;
        }
        foreach (Collider headHitBox in torsoHitBoxes) {
            headHitBox.enabled = false;
        }
        foreach (Collider headHitBox in limbsHitBoxes) {
            headHitBox.enabled = false;
        }
        // Transform.Find only searches direct children, so a Block object deeper in the hierarchy
        // is left alone.
        if (transform.Find("Block")) {
            Destroy(transform.Find("Block").gameObject);
        } 
    }

    private void Awake() {
        // Passing true lets an inactive indicator be found too.
        leftAreaDone = GetComponentInChildren<Tutorial_AreaIndicator>(true);
        bodyAnimator = GetComponent<SoldierAnimator>();
    }
    private void PlayerKillSoul() {
        for (int i = 0; i < _weaponRigidbodies.Length; i++) {
            _weaponRigidbodies[i].isKinematic = false;
        }
        // Unparenting lets the freed weapon fall under physics instead of following the body.
        _weapon.transform.SetParent(null);
        bodyAnimator.ChangeWeapon(WeaponSlot.Primary, null);
        bodyAnimator.PlayerKillAnimation(false);
        DisablePlayerTriggers();
        leftAreaDone.ActivateNexts();
        this.enemyDead = true;
    }
    public void DecreaseHealth(Tutorial_EnemyBodyPart.HitZone hitBox) {
        PlayerKillSoul();
    }
    public void HitBodyPartAlive(Tutorial_EnemyBodyPart.HitZone hitBox) {
        PlayerKillEntity();
    }
    private void PlayerKillEntity() {
        for (int i = 1; i < _weaponRigidbodies.Length; i++) {
            _weaponRigidbodies[i].isKinematic = false;
        }
        _weapon.transform.SetParent(null);
        bodyAnimator.ChangeWeapon(WeaponSlot.Primary, null);
        bodyAnimator.PlayerKillAnimation(true);
        DisablePlayerTriggers();
        leftAreaDone.ActivateNexts();
        this.enemyDead = true;
    }
}
