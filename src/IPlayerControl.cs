/// <summary>
/// Extends IPlayerInfo with control over a player: readiness, camera and weapon transforms, spawn
/// position, team config and read-only health. It adds actions for spawning, firing, reloading,
/// switching weapons, damage and killing.
/// </summary>
public interface IPlayerControl : IPlayerInfo
{
    bool IsReady { get; set; }
    UnityEngine.Transform CameraTransform { get; set; }
    UnityEngine.Transform WeaponTransform { get; set; }
    UnityEngine.Vector3 SpawnPosition { get; set; }
    PlayerNetworkDelegate.PlayerNetworkConfig Team { get; set; }
    int Health { get; }
    void DestroyItsComponents();
    void OnPlayerSpawn();
    void PlayerFire();
    void PlayerReload();
    void ChangeWeapon(int newWeapon, int oldWeapon);
    void DamagePlayer(int attackerId, int amount);
    void ReceiveDamage(int amount);
    void KillPlayer(int attackerId, int amount);
}
