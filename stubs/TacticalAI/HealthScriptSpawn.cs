// Stand-in for the Tactical AI asset, continued: a bot's HealthScript registers with the project's
// AISpawnManager and asks it for a respawn when the bot dies (compiled once AISpawnManager is).
namespace TacticalAI
{
    public partial class HealthScript
    {
        partial void Registered()
        {
            AISpawnManager.Instance.AIHealthScriptList.Add(this);
        }

        partial void Died()
        {
            AISpawnManager.Instance.ScheduleRespawnAfterTwoWaits(this);
        }
    }
}
