// The game's own part of a Tactical AI bot's HealthScript (the asset's HealthScript is stubs/TacticalAI):
// a bot registers with AISpawnManager, and when it dies the kill is published and a respawn asked for.
namespace TacticalAI
{
    public partial class HealthScript
    {
        partial void Registered()
        {
            AISpawnManager.Instance.AIHealthScriptList.Add(this);
        }

        partial void Died(int shooterID, int weaponID)
        {
            MessageBus.Publish<ContentRecord>(ContentRecord.BuildWithPayload(new RangeInfo(shooterID, PlayerStatManager.Instance.Find(shooterID).PlayerTeamValue,
                myAIBaseScript.myID, myAIBaseScript.MyTeam, weaponID, false)));
            AISpawnManager.Instance.ScheduleRespawnAfterTwoWaits(this);
        }
    }
}
