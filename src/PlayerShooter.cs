/*
 * Turns a fire request into shot data for either the local player or a networked remote one.
 * CheckFiring gates local fire by a next-fire time and the inventory, while FireForRemote uses the
 * remote player's weapon view. Both use seven pellets for shotguns and one otherwise, then call
 * Shoot, which builds pellet directions from the camera and publishes them on the message bus.
 * Both paths share FireSpread, which grows per shot and decays back to zero in a coroutine.
 */
using System.Collections;
using UnityEngine;

public class PlayerShooter : MonoBehaviour
{
    [SerializeField]
    private Transform _fpsCameraTransform;

    private PlayerNetwork playerNetwork;
    private float nextTimeToFire = 0f;

    [SerializeField]
    [Tooltip("If we want to process shoot one frame later tick this")]
    private bool _oneFrameLater;

    private float nextTimeToReceive;
    private float FireSpread;

#pragma warning disable CS0414
    private int _numberOfShoot = 0;
#pragma warning restore CS0414

    private ParticleState _shootingData;
    private Vector3[] _spreadResult;

    private float origRecoilDamping = 1f;

    #region spread
    /// <summary>
    /// Increases the spread, using the local inventory weapon or the remote player's weapon.
    /// </summary>
    private void IncreaseSpread(bool isLocal)
    {
        float maxSpread = isLocal ? Inventory.Instance.CurrentWeapon.Spread : playerNetwork.WeaponView.CurrentWeaponData.Spread;
        float rate = isLocal ? Inventory.Instance.CurrentWeapon.FireRate : playerNetwork.WeaponView.CurrentWeaponData.FireRate;

        // Spread only grows while below the weapon maximum, but one step can overshoot it: with
        // Spread 2 and FireRate 0.1 each shot adds 0.2.
        if (maxSpread > FireSpread)
        {
            // Recovery starts only when spread is at zero, so a single decay coroutine runs at a
            // time.
            if (FireSpread == 0f)
            {
                StartCoroutine(SpreadRecovery());
            }
            FireSpread += rate * maxSpread;
        }
    }

    IEnumerator SpreadRecovery()
    {
        yield return new WaitForEndOfFrame();
        while (FireSpread > 0.001f)
        {
            // With damping 1 at 60 fps, each frame removes about 1/60 of the current spread,
            // giving an exponential decay.
            FireSpread = Mathf.Lerp(FireSpread, 0f, Time.deltaTime / origRecoilDamping);
            yield return null;
        }
        // Snaps to exactly zero so the next IncreaseSpread call restarts recovery.
        FireSpread = 0f;
    }
    #endregion

    private bool IsReceiveDelayElapsed()
    {
        if (nextTimeToReceive > 0f)
        {
            nextTimeToReceive -= Time.deltaTime;

            // With _oneFrameLater set, the frame on which the timer crosses zero returns false,
            // and the next call returns true because the timer is no longer positive.
            if (nextTimeToReceive <= 0f && !_oneFrameLater)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    private void Start()
    {
        playerNetwork = GetComponent<PlayerNetwork>();
        _fpsCameraTransform = playerNetwork.PlayerCameraTransform;
    }

    public void CheckFiring()
    {
        if (Time.time >= nextTimeToFire)
        {
            if (playerNetwork.IsLocal && Inventory.Instance.CanFire())
            {
                if (Inventory.Instance.CurrentWeapon.WeaponType == WeaponType.Shotgun)
                {
                    // For shotguns the spread grows before the shot so the pellets use it, while
                    // other weapons grow it afterwards.
                    IncreaseSpread(true);
                    Shoot(7, FireSpread + 0.35f, Inventory.Instance.CurrentWeapon, WeaponViewManager.Instance.GetMuzzleFlashPosition());
                }
                else
                {
                    Shoot(1, FireSpread, Inventory.Instance.CurrentWeapon, WeaponViewManager.Instance.GetMuzzleFlashPosition());
                    IncreaseSpread(true);
                }

                playerNetwork.Fire();
            }

            // The cooldown is renewed whenever it has elapsed, even if nothing fired this frame.
            nextTimeToFire = Time.time + Inventory.Instance.CurrentWeapon.FireRate;
        }
    }

    public void FireForRemote()
    {
        if (playerNetwork != null && playerNetwork.WeaponView != null)
        {
            if (playerNetwork.WeaponView.CurrentWeaponData.WeaponType == WeaponType.Shotgun)
            {
                IncreaseSpread(false);
                Shoot(7, FireSpread + 0.35f, playerNetwork.WeaponView.CurrentWeaponData, playerNetwork.WeaponView.GetMuzzleFlashPosition());
            }
            else
            {
                Shoot(1, FireSpread, playerNetwork.WeaponView.CurrentWeaponData, playerNetwork.WeaponView.GetMuzzleFlashPosition());
                IncreaseSpread(false);
            }
        }
    }

    public void Shoot(int numShots, float spread, WeaponData currentWeapon, Vector3 _shootPoint)
    {
        bool defaultType = _numberOfShoot == 0 && !(currentWeapon.WeaponType == WeaponType.Melee);
        bool isMelee = !(currentWeapon.WeaponType == WeaponType.Melee);

        _spreadResult = new Vector3[numShots];
        for (int i = 0; i < numShots; i++)
        {
            _numberOfShoot++;
            _numberOfShoot = 0;

            if (_fpsCameraTransform == null)
            {
                _fpsCameraTransform = playerNetwork.PlayerCameraTransform;
            }

            _spreadResult[i] = _fpsCameraTransform.forward;
            // The random offset is scaled by pellet index, so later pellets scatter wider: with
            // spread 0.35, the seventh pellet's components reach ±0.0245.
            _spreadResult[i] += (i + 1) * (new Vector3(Random.Range(-spread, spread), Random.Range(-spread, spread), Random.Range(-spread, spread)) / 100f);
        }

        _shootingData = new ParticleState(playerNetwork.PlayerId, playerNetwork.TeamIndex,
            currentWeapon.ID, _shootPoint, defaultType, _fpsCameraTransform.position,
            _spreadResult, currentWeapon.Range, playerNetwork.IsLocal, isMelee);

        if (playerNetwork.IsLocal)
        {
            CrossHair.Instance.ChangeCrossHairSize(currentWeapon.CrosshairFireSize * 3f, false, currentWeapon.FireRate / 2f, false);
        }

        // Publishing the state is the only output of a shot here, for both local and remote
        // players.
        MessageBus.Publish<Envelope>(Envelope.FromTarget(_shootingData));
    }
}
