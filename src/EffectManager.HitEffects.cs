/*
 * Turns weapon events into pooled visual effects and applies hit damage on behalf of the local
 * player. CalculateBulletHit runs locally. It finds the target's Player through its PhotonView,
 * lowers health when the team pairing allows it, publishes a kill count on a kill, and shows a hit
 * effect parented to the target. Most of the PunRPC methods take a numbered object from
 * EffectPool, place and activate it, advance a rotating index, and schedule a delayed return to
 * the pool. Bullet traces are broadcast to every client, and a coroutine then animates a two-point
 * line renderer from the muzzle to the target frame by frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class EffectManager : MonoBehaviour
{
    #region Class Parameters

    /// <summary>
    /// Supplies the three damage multipliers and BulletTraceMaxAmount, which are read at hit time,
    /// so it must be assigned before any hit or trace is processed.
    /// </summary>
    public EffectManagerSettings _effectManagerSettings;

    /// <summary>
    /// Found in Start. SpawnShellLightEffect and SpawnShellEffect read its CurrentWeapon to place
    /// shells, so those RPCs depend on Start having run first.
    /// </summary>
    private WeaponManager _weaponManager;
    /// <summary>
    /// Read for godModeEnabled, which blocks bullet damage in CalculateBulletHit when true.
    /// </summary>
    private PlayerManager _playerManager;

    /// <summary>
    /// Rotating counters that choose the numbered pool key for the next effect, such as
    /// "BulletEffect3". Each wraps to 0 at its own limit: 10 for bullet effects, explosions and
    /// shells, 20 for explosion items, 5 for shell lights, and BulletTraceMaxAmount for traces.
    /// </summary>
    private int bulletEffectIndex = 0;
    private int bulletTraceIndex = 0;
    private int bulletExplosionIndex = 0;
    private int bulletExplosionItemIndex = 0;
    private int shellLightIndex = 0;
    private int shellEjectIndex = 0;

    /// <summary>
    /// These wrap when the incremented value reaches 1, so each stays at 0 and melee effects use
    /// keys with suffix 0.
    /// </summary>
    private int meleeIndex = 0;
    private int meleeImpactIndex = 0;
    private int meleeMistIndex = 0;

    #endregion

    #region Init

    private void Start()
    {
        // FindObjectOfType returns the first active instance in the scene, or null if none exists.
        _weaponManager = FindObjectOfType<WeaponManager>();
        _playerManager = FindObjectOfType<PlayerManager>();
    }

    #endregion

    #region Public Voids

    /// <summary>
    /// Acts only on Body and Head hitbox types; any other value does nothing. Damage is the raw
    /// value times a multiplier, truncated by the int cast; for example, 25 with a multiplier of
    /// 1.5 gives 37.
    /// </summary>
    public void CalculateBulletHit(HitboxType hitboxType, int damage, int bulletForce, Vector3 shootDir, Vector3 hitPoint, Transform enemyTransform, int enemyViewId)
    {
        if (hitboxType == HitboxType.Body)
        {
            PhotonView enemyPhotonView = PhotonView.Find(enemyViewId);
            // Expects the view to exist and its object to carry a PlayerEntity; the target's
            // Player object is changed directly.
            Player enemyPlayer = enemyPhotonView.gameObject.GetComponent<PlayerEntity>().Player;
            Player localPlayer = PhotonNetwork.player;

            // my kills count
            if (enemyPlayer.killerName.Equals(""))
            {
                // Sets the killer name before the team check, so it is recorded even when the
                // pairing blocks damage.
                enemyPlayer.killerName = localPlayer.NickName;
            }

            // Damage applies only when god mode is off and team class 1 hits class 0; class 2
            // hitting class 3 is handled below with another multiplier. Any other pairing skips
            // damage but still shows the hit effect.
            if (!_playerManager.godModeEnabled && enemyPlayer.teamClass == 0 && localPlayer.teamClass == 1)
            {
                int damageToDeal = (int)(damage * _effectManagerSettings.PawnDamageMultiplier);

                // if enemy is not dead yet
                if (enemyPlayer.health - damageToDeal > 0)
                {
                    enemyPlayer.health -= damageToDeal;
                }

                // KILL
                else
                {
                    // A hit that brings health to 0 or below counts as a kill. For example, 30
                    // health and 30 damage takes this branch and leaves health at 0, and larger
                    // damage drives it negative.
                    enemyPlayer.health -= damageToDeal;
                    localPlayer.killsCount++;
                    enemyPlayer.killerName = localPlayer.NickName;

                    // Only the kill count is published, as custom property "KillsCount"; health is
                    // written only to the Player object here.
                    Hashtable customProperties = new Hashtable { { "KillsCount", localPlayer.killsCount } };
                    localPlayer.SetCustomProperties(customProperties);
                }
            }
            else if (!_playerManager.godModeEnabled && enemyPlayer.teamClass == 3 && localPlayer.teamClass == 2)
            {
                // Same flow as the branch above, using DefenderDamageMultiplier for class 2
                // against class 3.
                int damageToDeal = (int)(damage * _effectManagerSettings.DefenderDamageMultiplier);

                // if enemy is not dead yet
                if (enemyPlayer.health - damageToDeal > 0)
                {
                    enemyPlayer.health -= damageToDeal;
                }

                // KILL
                else
                {
                    enemyPlayer.health -= damageToDeal;
                    localPlayer.killsCount++;
                    enemyPlayer.killerName = localPlayer.NickName;

                    Hashtable customProperties = new Hashtable { { "KillsCount", localPlayer.killsCount } };
                    localPlayer.SetCustomProperties(customProperties);
                }
            }
            // Shown for every body hit, whatever the pairing or god mode. Parenting it to
            // enemyTransform makes it follow the target as it moves.
            GameObject _bodyHitEffect = EffectPool.Instance.GetPoolObject("BodyHitEffect");
            _bodyHitEffect.transform.position = hitPoint;
            _bodyHitEffect.transform.forward = shootDir;
            _bodyHitEffect.transform.parent = enemyTransform;
            _bodyHitEffect.SetActive(true);
        }
        else if (hitboxType == HitboxType.Head)
        {
            PhotonView photonView = PhotonView.Find(enemyViewId);
            Player enemyPlayer = photonView.gameObject.GetComponent<PlayerEntity>().Player;
            Player localPlayer = PhotonNetwork.player;

            // Both team pairings are merged into one test and HeadshotMultiplier is used; for
            // example, 40 times 2.0 gives 80.
            if (!_playerManager.godModeEnabled && ((enemyPlayer.teamClass == 0 && localPlayer.teamClass == 1) || (enemyPlayer.teamClass == 3 && localPlayer.teamClass == 2)))
            {
                // mp logic
                int damageToDeal = (int)(damage * _effectManagerSettings.HeadshotMultiplier);


                // Unlike body hits, the killer name is set here only when the pairing allows
                // damage.
                if (enemyPlayer.killerName.Equals(""))
                {
                    enemyPlayer.killerName = localPlayer.NickName;
                }

                // if enemy is not dead yet
                if (enemyPlayer.health - damageToDeal > 0)
                {
                    enemyPlayer.health -= damageToDeal;
                }

                // KILL
                else
                {
                    enemyPlayer.health -= damageToDeal;
                    localPlayer.killsCount++;
                    enemyPlayer.killerName = localPlayer.NickName;

                    Hashtable customProperties = new Hashtable { { "KillsCount", localPlayer.killsCount } };
                    localPlayer.SetCustomProperties(customProperties);
                }
            }
            GameObject _headHitEffect = EffectPool.Instance.GetPoolObject("HeadHitEffect");
            _headHitEffect.transform.position = hitPoint;
            _headHitEffect.transform.forward = shootDir;
            _headHitEffect.transform.parent = enemyTransform;
            _headHitEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Sent to all clients, including the sender, so every client draws the same trace from the
    /// same two points.
    /// </summary>
    public void CreateBulletTrace(Vector3 gunEndPos, Vector3 hitTarget)
    {
        photonView.RPC("PlayBulletTraceEffect", PhotonTargets.All, gunEndPos, hitTarget);
    }

    #endregion

    #region Private Voids

    /// <summary>
    /// Waits 0.3 seconds, then places Melee, Impact and Mist objects at point, facing forward. It
    /// adds a MeleeHit effect parented to hit when isEnemy is true, or a SparkEffect otherwise.
    /// Returns to the pool follow after 0.1 to 0.3 seconds.
    /// </summary>
    [PunRPC]
    private IEnumerator MeleeAttackSpawn(bool light, bool heavy, Vector3 point, Vector3 forward, Transform hit, bool isEnemy)
    {
        yield return new WaitForSeconds(0.3f);

        // Melee attack
        GameObject newMelee = EffectPool.Instance.GetPoolObject("Melee" + meleeIndex);
        newMelee.transform.position = point;
        newMelee.transform.forward = forward;
        newMelee.SetActive(true);
        meleeIndex = (meleeIndex + 1) == 1 ? 0 : (meleeIndex + 1);

        // Impact effect
        GameObject newImpact = EffectPool.Instance.GetPoolObject("Impact" + meleeImpactIndex);
        newImpact.transform.position = point;
        newImpact.transform.forward = forward;
        newImpact.SetActive(true);
        meleeImpactIndex = (meleeImpactIndex + 1) == 1 ? 0 : (meleeImpactIndex + 1);

        // Mist effect
        GameObject newMist = EffectPool.Instance.GetPoolObject("Mist" + meleeMistIndex);
        newMist.transform.position = point;
        newMist.transform.forward = forward;
        newMist.SetActive(true);
        meleeMistIndex = (meleeMistIndex + 1) == 1 ? 0 : (meleeMistIndex + 1);

        GameObject _hitEffect;
        if (isEnemy)
        {
            // Hit enemy effect
            _hitEffect = EffectPool.Instance.GetPoolObject("MeleeHit");
            _hitEffect.transform.position = point;
            _hitEffect.transform.forward = forward;
            _hitEffect.transform.parent = hit;
            _hitEffect.SetActive(true);
        }
        else
        {
            // Hit wall sparks effect
            _hitEffect = EffectPool.Instance.GetPoolObject("SparkEffect");
            _hitEffect.transform.position = point;
            _hitEffect.transform.forward = forward;
            _hitEffect.SetActive(true);
        }

        EffectPool.Instance.ReturnPoolObject("Melee" + meleeIndex, newMelee, 0.3f);
        EffectPool.Instance.ReturnPoolObject("Impact" + meleeImpactIndex, newImpact, 0.1f);
        EffectPool.Instance.ReturnPoolObject("Mist" + meleeMistIndex, newMist, 0.3f);

        if (isEnemy)
        {
            EffectPool.Instance.ReturnPoolObject("MeleeHit" + meleeMistIndex, _hitEffect, 0.3f);
        }
        else
        {
            EffectPool.Instance.ReturnPoolObject("SparkEffect" + meleeMistIndex, _hitEffect, 0.3f);
        }
    }

    /// <summary>
    /// Passes no transform and isEnemy false, so only the spark branch runs.
    /// </summary>
    [PunRPC]
    private void MeleeAttackWallHit(Vector3 point, Vector3 forward)
    {
        StartCoroutine(MeleeAttackSpawn(true, false, point, forward, null, false));
    }

    /// <summary>
    /// Finds the struck player from viewId, starts the delayed effects, and applies
    /// WeaponManager.MeleeDamage; no team pairing or god mode test appears here.
    /// </summary>
    [PunRPC]
    private void MeleeAttackEnemyHit(Vector3 point, Vector3 forward, int viewId)
    {
        PhotonView PV0 = PhotonView.Find(viewId);
        Player currentPlayer = PV0.gameObject.GetComponent<PlayerEntity>().Player;
        Player localPlayer = PhotonNetwork.player;

        var hit = PV0.transform;
        if (hit != null)
        {
            StartCoroutine(MeleeAttackSpawn(true, false, point, forward, hit, true));

            int damageToDeal = WeaponManager.MeleeDamage;
            if (currentPlayer.killerName.Equals(""))
            {
                currentPlayer.killerName = localPlayer.NickName;
            }
            // Uses the same kill rule as bullets: health reaching 0 or below increments the local
            // kill count and republishes it.
            if (currentPlayer.health - damageToDeal > 0)
            {
                currentPlayer.health -= damageToDeal;
            }
            // KILL
            else
            {
                currentPlayer.health -= WeaponManager.MeleeDamage;
                localPlayer.killsCount++;
                Hashtable customProperties = new Hashtable { { "KillsCount", localPlayer.killsCount } };
                localPlayer.SetCustomProperties(customProperties);
            }
        }
    }

    /// <summary>
    /// Runs on each client when CreateBulletTrace broadcasts.
    /// </summary>
    [PunRPC]
    private void PlayBulletTraceEffect(Vector3 gunEndPos, Vector3 hitTarget)
    {
        StartCoroutine(BulletTrace(gunEndPos, hitTarget));
    }

    /// <summary>
    /// Shows the impact effect and explosion at hitPoint at once, and a ground explosion item 0.08
    /// seconds later. The impact effect returns after 5 seconds and the explosion after 2.
    /// </summary>
    [PunRPC]
    private void PlayBulletEffect(Vector3 hitPoint, Vector3 hitDir)
    {
        GameObject newEffect = EffectPool.Instance.GetPoolObject("BulletEffect" + bulletEffectIndex);
        newEffect.transform.position = hitPoint;
        newEffect.transform.forward = hitDir;
        newEffect.SetActive(true);
        bulletEffectIndex = (bulletEffectIndex + 1) == 10 ? 0 : (bulletEffectIndex + 1);

        GameObject newExplosion = EffectPool.Instance.GetPoolObject("BulletExplosion" + bulletExplosionIndex);
        newExplosion.transform.position = hitPoint;
        newExplosion.SetActive(true);
        bulletExplosionIndex = (bulletExplosionIndex + 1) == 10 ? 0 : (bulletExplosionIndex + 1);

        StartCoroutine(SpawnGroundExplosionItems(hitPoint));

        EffectPool.Instance.ReturnPoolObject("BulletEffect" + bulletEffectIndex, newEffect, 5f);
        EffectPool.Instance.ReturnPoolObject("BulletExplosion" + bulletExplosionIndex, newExplosion, 2f);
    }

    [PunRPC]
    private void PlayShootEffect(Vector3 eventPosition, Vector3 shootDirection)
    {
        // Uses one unnumbered key and returns it after 0.1 seconds, the shortest lifetime in this
        // class.
        GameObject shootEffect = EffectPool.Instance.GetPoolObject("ShootEffect");
        shootEffect.transform.position = eventPosition;
        shootEffect.transform.forward = shootDirection;
        shootEffect.SetActive(true);
        EffectPool.Instance.ReturnPoolObject("ShootEffect", shootEffect, 0.1f);
    }

    [PunRPC]
    private void SpawnShellLightEffect(Vector3 transformUpward)
    {
        GameObject shellEffect = EffectPool.Instance.GetPoolObject("ShellEffect" + shellLightIndex);
        // Position and parent come from the local WeaponManager's current weapon rather than the
        // RPC arguments, so each client ejects the light at its own current weapon.
        shellEffect.transform.position = _weaponManager.CurrentWeapon.ShellSpawnPosition.position;
        shellEffect.transform.parent = _weaponManager.CurrentWeapon.ShellSpawnPosition.transform;
        shellEffect.transform.up = transformUpward;
        shellEffect.SetActive(true);

        shellLightIndex = (shellLightIndex + 1) == 5 ? 0 : (shellLightIndex + 1);
        EffectPool.Instance.ReturnPoolObject("ShellEffect" + shellLightIndex, shellEffect, 0.2f);
    }

    [PunRPC]
    private void SpawnShellEffect()
    {
        GameObject shell = EffectPool.Instance.GetPoolObject("Shell" + shellEjectIndex);
        shell.transform.position = _weaponManager.CurrentWeapon.ShellSpawnPosition.position;
        shell.transform.parent = _weaponManager.CurrentWeapon.ShellSpawnPosition.transform;
        // Integer Random.Range excludes its maximum, so each axis gets a whole-degree angle from
        // -180 to 179.
        shell.transform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(-180, 180), UnityEngine.Random.Range(-180, 180), UnityEngine.Random.Range(-180, 180));
        shell.SetActive(true);

        shellEjectIndex = (shellEjectIndex + 1) == 10 ? 0 : (shellEjectIndex + 1);
        EffectPool.Instance.ReturnPoolObject("Shell" + shellEjectIndex, shell, 3f);
    }

    [PunRPC]
    private void SpawnGrenadeExplosion(Vector3 position)
    {
        // Uses one unnumbered key and also starts a delayed ground explosion item at the same
        // spot.
        GameObject newGrenadeExplosion = EffectPool.Instance.GetPoolObject("GrenadeExplosion");
        newGrenadeExplosion.transform.position = position;
        newGrenadeExplosion.SetActive(true);
        StartCoroutine(SpawnGroundExplosionItems(position));
        EffectPool.Instance.ReturnPoolObject("GrenadeExplosion", newGrenadeExplosion, 1.8f);
    }

    /// <summary>
    /// The 0.08 second delay makes the ground item appear just after the main explosion. It shares
    /// its counter with bullet hits, so grenades and bullets advance the same 20-slot rotation.
    /// </summary>
    private IEnumerator SpawnGroundExplosionItems(Vector3 position)
    {
        yield return new WaitForSeconds(0.08f);
        GameObject newItem = EffectPool.Instance.GetPoolObject("BulletExplosionItem" + bulletExplosionItemIndex);
        newItem.transform.position = position;
        newItem.SetActive(true);
        bulletExplosionItemIndex = (bulletExplosionItemIndex + 1) == 20 ? 0 : (bulletExplosionItemIndex + 1);
        EffectPool.Instance.ReturnPoolObject("BulletExplosionItem" + bulletExplosionItemIndex, newItem, 2f);
    }

    /// <summary>
    /// Animates a moving streak. The head moves 180 units per second from the muzzle, and the tail
    /// follows at the same speed after a 0.075 second delay, so the streak is about 13.5 units
    /// long. For a distance of 90, the head arrives after 0.5 seconds, the tail after about 0.575,
    /// and then the loop ends.
    /// </summary>
    private IEnumerator BulletTrace(Vector3 gunEndPos, Vector3 hitTarget)
    {
        Vector3 bulletTraceStartPoint = gunEndPos;
        Vector3 bulletTraceEndPoint = hitTarget;

        // The slot is captured before the shared counter advances, so overlapping traces each keep
        // their own line renderer. The counter wraps to 0 when it would reach
        // BulletTraceMaxAmount.
        var i = bulletTraceIndex;

        bulletTraceIndex = (bulletTraceIndex + 1) == _effectManagerSettings.BulletTraceMaxAmount ? 0 : (bulletTraceIndex + 1);
        bulletTraces[i].positionCount = 2;

        // Both points start at the muzzle, so the line has zero length at the moment it is
        // enabled.
        bulletTraces[i].SetPosition(1, bulletTraceStartPoint);
        bulletTraces[i].SetPosition(0, bulletTraceStartPoint);

        bulletTraces[i].enabled = true;

        Vector3 direction = bulletTraceEndPoint - bulletTraceStartPoint;
        float distance = direction.magnitude;

        float headMagnitude = 0f;
        float tailMagnitude = 0f;
        float traceSpeed = 180f;
        float tailDelay = 0.075f;

        while (headMagnitude < distance || tailMagnitude < distance)
        {
            if (headMagnitude < distance)
            {
                // Time.deltaTime makes the speed frame-rate independent, and the clamp stops the
                // head exactly at the target.
                headMagnitude += traceSpeed * Time.deltaTime;
                if (headMagnitude > distance)
                {
                    headMagnitude = distance;
                }
            }

            if (tailDelay > 0f)
            {
                tailDelay -= Time.deltaTime;
            }
            else
            {
                tailMagnitude += traceSpeed * Time.deltaTime;
                if (tailMagnitude > distance)
                {
                    tailMagnitude = distance;
                }
            }

            // Fractions of the way along direction: point 0 marks the head and point 1 the tail.
            float size0 = headMagnitude / distance;
            float size1 = tailMagnitude / distance;

            bulletTraces[i].SetPosition(0, bulletTraceStartPoint + (size0 * direction));
            bulletTraces[i].SetPosition(1, bulletTraceStartPoint + (size1 * direction));

            yield return null;
        }
        // Hides the line once the tail reaches the target and clears this slot's entry in
        // bulletTraceRoutines.
        bulletTraces[i].enabled = false;
        bulletTraceRoutines[i] = null;
    }
    #endregion
}
