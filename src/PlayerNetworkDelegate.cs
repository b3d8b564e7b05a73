/// <summary>
/// The callbacks a player's network handler raises on PlayerNetwork (filled in its AssignDataAccordingly).
/// </summary>
public class PlayerNetworkDelegate
{
    public delegate void RespawnCallback();
    public delegate void FireCallback();
    public delegate void ReloadCallback();
    public delegate void WeaponChangeCallback(int weaponId, int skinId);
    public delegate void DamageCallback(int attackerId, int encodedDamage);
    public delegate void HealCallback(int encodedHit);
    public delegate void KillCallback(int killerId, int encodedKill);

    /// <summary>
    /// In the UNET handler, fields other than Scores are raised in RpcRelay; Spawn, Inventory, Team
    /// and Profile skip the local player's own copy.
    /// </summary>
    public class PlayerNetworkConfig
    {
        public RespawnCallback Profile;
        public FireCallback Spawn;
        public ReloadCallback Inventory;
        public WeaponChangeCallback Team;
        /// <summary>
        /// Raised only on the host, in CmdRelay; a damage relay goes no further.
        /// </summary>
        public DamageCallback Scores;
        public HealCallback Chat;
        public KillCallback Turn;
    }
}
