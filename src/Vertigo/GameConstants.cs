/*
 * Groups shared constant values: tag and label strings, health, capacity and threshold numbers,
 * and nested structs holding player state codes, animation and speed settings, RPC name strings
 * and stat key strings. Every member is const, so there is no shared state and no call order to
 * keep. C# copies const values into each caller at compile time, so changing one here means
 * recompiling every assembly that reads it.
 */
namespace Vertigo
{
	public class GameConstants
	{
		public const string PlayerTag = "Player";
		public const string BodyTag = "Body";
		public const string HitBoxTag = "HitBox";
		public const string TutorialBodyTag = "TutorialBody";
		public const string LadderTag = "Ladder";
		public const string SeaTag = "Sea";
		public const string SiteATag = "A";
		public const string SiteBTag = "B";
		public const string C4Tag = "C4";
		public const string LocalHitBoxTag = "LocalHitBox";
		public const string FadeInLabel = "Fade In";
		public const string FadeOutLabel = "Fade Out";
		/// <summary>
		/// The health values line up with the steps: 100 plus SmallStep 10 gives MaxHealthWithArmor
		/// 110, and 100 plus MediumStep 20 gives ExtendedHealth 120.
		/// </summary>
		public const int DefaultHealth = 100;
		public const int MaxHealthWithArmor = 110;
		public const int SmallStep = 10;
		public const int ExtendedHealth = 120;
		public const int MediumStep = 20;
		public const string GrenadeTag = "GRENADE";
		/// <summary>
		/// C4ItemTag and C4Tag hold the same string, so a string comparison cannot tell one from
		/// the other.
		/// </summary>
		public const string C4ItemTag = "C4";
		public const int SmallCapacity = 12;
		public const int LargeCapacity = 30;
		public const int MaxAmmoValue = 999;
		public const int LevelThreshold = 21;
		public const int ScoreThreshold = 25;
		public const double SpreadFactor = 0.37;
		public const string SkinPrefix = "Skin_";

		/// <summary>
		/// Jumping, Falling, Climbing and Swimming all share the value 2, so an equality test
		/// against any one of them also matches the other three.
		/// </summary>
		public struct PlayerStates
		{
			public const int StateIdle		= 3;
			public const int StateRunning	= 1;
			public const int StateJumping	= 2;
			public const int StateFalling	= 2;
			public const int StateClimbing	= 2;
			public const int StateSwimming	= 2;
		}

		public struct AnimationSettings
		{
			public const float RunSpeed		= 5f;
			public const float WalkSpeed	= 5f;
			public const float IdleThreshold	= 0f;
			public const float BlendQuarter	= 0.25f;
			public const float BlendHalf	= 0.5f;
			public const string ActionsLayerName = "Actions";
			public const string FullBodyLayerName = "Full Body";
		}

		public struct SpeedSettings
		{
			public const float AimSpeed = 2.5f;
			public const float UnitScale = 1f;
			public const float CrouchScale = 0.75f;
		}

		/// <summary>
		/// These are plain strings, so the compiler does not catch a mismatch between a value here
		/// and whatever member it names.
		/// </summary>
		public struct RpcNames
		{
			public const string UpdatePingTargetPlayerRpc = "RPC_UpdatePingTargetPlayer";
			public const string ChangePlayerTeamRpc = "RPC_ChangePlayerTeam";
			public const string UpdatePlayerStatsForNewPlayerRpc = "RPC_UpdatePlayerStatsForNewPlayer";
			public const string ReceiveDamageRpc = "RPC_ReceiveDamage";
			public const string KillPlayerRpc = "RPC_KillPlayer";
			public const string DamagePlayerRpc = "RPC_DamagePlayer";
			public const string PlayerReloadRpc = "RPC_PlayerReload";
			public const string PlayerFireRpc = "RPC_PlayerFire";
			public const string PlayerRespawnRpc = "RPC_PlayerRespawn";
			public const string ChangeWeaponRpc = "RPC_ChangeWeapon";
			public const string RoundEndRpc = "RPC_RoundEnd";
			public const string FreezeStartRpc = "RPC_FreezeStart";
			public const string ForceTeamChangeRpc = "RPC_ForceTeamChange";
			public const string OnBombPlantedRpc = "RPC_OnBombPlanted";
			public const string OnBombPlantStartRpc = "RPC_OnBombPlantStart";
			public const string OnBombPlantCancelRpc = "RPC_OnBombPlantCancel";
			public const string OnBombDefusedRpc = "RPC_OnBombDefused";
			public const string OnBombDefuseStartRpc = "RPC_OnBombDefuseStart";
			public const string OnBombDefuseCancelRpc = "RPC_OnBombDefuseCancel";
			public const string OnBombExplodedRpc = "RPC_OnBombExploded";
			public const string SetPackageOwnerRpc = "RPC_SetPackageOwner";
			public const string SetC4OwnerRpc = "RPC_SetC4Owner";
			public const string SetBombOwnerRpc = "RPC_SetBombOwner";
		}

		/// <summary>
		/// GameModeTotal is the only int among these string keys.
		/// </summary>
		public struct StatKeys
		{
			public const string DefuseGameModeCountKey = "Defuse_GameModeCount";
			public const string TdmGameModeCountKey = "TDM_GameModeCount";
			public const string FfaGameModeCountKey = "FFA_GameModeCount";
			public const string AiGameModeCountKey = "AI_GameModeCount";
			public const int GameModeTotal = 3;
			public const string AiIsEverPlayedKey = "AI_IsEverPlayed";
			public const string AiDeathCountKey = "AI_DeathCount";
			public const string AiKillCountKey = "AI_KillCount";
			public const string IsExperiencedPlayerKey = "Is_ExperiencedPlayer";
			public const string IsPlayerFirstBootKey = "Is_PlayerFirstBoot";
		}
	}
}
