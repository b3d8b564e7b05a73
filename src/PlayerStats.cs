/*
 * Holds one player's match stats and converts six of them to and from a compact string.
 * SerializeStatsCompact packs Health, team, deaths, kills, weapon and skin in that order using the
 * width list 3,1,2,2,2,2. ParseStateV3 reads them back by position with the same widths, so the
 * order and both width lists must stay in step. A weapon id of 0 is replaced with the current game
 * mode's first valid default weapon, which requires InGameController.Instance to be set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PlayerStats  {

	[field:System.NonSerialized] public string Name {get;private set;}
	[field:System.NonSerialized] public int ActorId {get;private set;}

	[field:System.NonSerialized] public TeamSide PlayerTeamValue {get;private set;}
	[field:System.NonSerialized] public TeamSide PlayerOldTeam {get;private set;}

	public bool WasAliveBeforeChangingTeam {get;private set;}

	[field:System.NonSerialized] public int DeathCount {get;private set;}
	[field:System.NonSerialized] public int KillCount {get;private set;}
	[field:System.NonSerialized] public int Health {get;private set;}
	[field:System.NonSerialized] public int WeaponID {get;private set;}
	[field:System.NonSerialized] public int SkinID { get; private set; }
    [field: System.NonSerialized] public int Ping { get; private set; }

	public string SerializeStatsCompact(){
		// The index order here is the one ParseStateV3 uses when it assigns valueArray[0] through
		// valueArray[5].
		int[] valueArray = {Health,(int)PlayerTeamValue,DeathCount,KillCount,WeaponID,SkinID };
        int[] bits = { 3, 1, 2, 2, 2, 2,};
		TilePosition[] data = new TilePosition[valueArray.Length]; 
		for(int i = 0; i < valueArray.Length;i++) { data[i] = new TilePosition(valueArray[i],bits[i]);}
		return SequenceCodecHelpers.JoinZeroPaddedValues(data);
	}

	public void ParseStateV3(string serialized){
		int[] valueArray = SequenceCodecHelpers.ParseDigitGroupsParams(serialized,new int[]{ 3, 1, 2, 2, 2, 2});
		Health = valueArray[0];
		PlayerTeamValue = (TeamSide)valueArray[1];
		DeathCount = valueArray[2];
		KillCount = valueArray[3];
		WeaponID = valueArray[4];
		// Zero is not kept as a weapon id; it falls back to the mode's default inventory.
		if (WeaponID == 0)
			WeaponID = InGameController.Instance.CurrentGameMode.DefaultInventory.FirstValidWeapon.ID;

		SkinID = valueArray[5];
	}

	public PlayerStats(int ppActorId, string ppName){
		ActorId = ppActorId;
		Name = ppName;
		// WeaponID is still 0 when the constructor runs, so a new player always gets the default
		// weapon.
		if (WeaponID == 0)
			WeaponID = InGameController.Instance.CurrentGameMode.DefaultInventory.FirstValidWeapon.ID;

	}

	public void ApplyDamage(int health) {
		// Clamped at zero: for example, Health 5 taking 8 damage ends at 0, not -3.
		Health -= health;
		if (Health < 0)
			Health = 0;
	}

	public void SetTeam(TeamSide t,bool applyHealth = true){
		PlayerOldTeam = PlayerTeamValue;
		PlayerTeamValue = t;

		// Records whether the player had health above zero before the move, then sets Health to 0.
		if (applyHealth){
			if (Health > 0){
				WasAliveBeforeChangingTeam = true;
			}
			else {
				WasAliveBeforeChangingTeam = false;
			}
			Health = 0;
		}
	}

	/// <summary>
	/// Unlike SetTeam, this leaves PlayerOldTeam unchanged and clears health only when asked.
	/// </summary>
	public void SetTeamIdClearHealth(int teamValue,bool applyHealth = false){
		PlayerTeamValue = (TeamSide)teamValue;
		if (applyHealth)
			Health = 0;
	}
    
	public void AddDeathCountChecked(int amount = 1){
		// Negative amounts are ignored, so the count cannot decrease.
		if (amount < 0)
			return;
		DeathCount += amount;
	}


	public void IncrementKillCount(int amount = 1){
		if (amount < 0)
			return;
		KillCount += amount;
	}

	public void SetWeaponAndSkinDirect(int weaponId, int skin){
		WeaponID = weaponId;
		SkinID =  skin;
	}

	public void SetWeaponAndSkinSix(int weaponId, int skin){
		WeaponID = weaponId;
		SkinID =  skin;
	}

	public void SetHealth(int health){
		Health = health;
	}

	public bool IsDead(){
		return Health <= 0;
	}

	public bool IsNearDeath(){
		// Health of exactly 1 counts as near death.
		return Health <= 1;
	}

	public bool IsInBattle(){
		return !IsDead();
	}

	public void SetPingPositive(int ping){
		// Values of zero or below are ignored, so the last positive ping is kept.
		if (ping > 0)
			Ping = ping;
	}

	public void SetPlayerName(string injectName){
		Name = injectName;
	}

	/// <summary>
	/// Team, weapon, skin and ping are left unchanged.
	/// </summary>
	public void ResetStats(){
		KillCount = 0;
		DeathCount = 0;
		Health = 0;
	}

}
