// Stand-in for the Tactical AI asset (TacticalAI): the controller's target list, a bot's base, health
// and hit boxes. The AI is not rebuilt: a bot stands where it was spawned, takes damage through its
// hit boxes, dies (hides) and is respawned by whoever holds its HealthScript; the game's part of
// HealthScript (src/HealthScriptSpawn.cs) registers the bot and handles its death.
using System.Collections.Generic;
using UnityEngine;

namespace TacticalAI
{
    /// <summary>The scene's AI controller: keeps every target (players and bots) by unique id.</summary>
    public class ControllerScript : MonoBehaviour
    {
        public static ControllerScript currentController;

        readonly List<TargetScript> targets = new List<TargetScript>();
        int nextID;

        void Awake()
        {
            currentController = this;
        }

        public int AddTarget(int teamID, Transform targetTransform, TargetScript script)
        {
            script.myTeamID = teamID;
            script.uniqueID = ++nextID;
            targets.Add(script);
            return script.uniqueID;
        }

        public void RemoveTargetFromTargetList(int uniqueID)
        {
            targets.RemoveAll(t => t.uniqueID == uniqueID);
        }

        /// <summary>The asset gives every target the targets on other teams to aim at; no bot aims here.</summary>
        public void UpdateAllEnemiesEnemyLists()
        {
        }
    }

    public class TargetScript : MonoBehaviour
    {
        public int myTeamID;
        internal int uniqueID;

        public int GetUniqueID()
        {
            return uniqueID;
        }
    }

    /// <summary>The root of a bot prefab.</summary>
    public class BaseScript : MonoBehaviour
    {
        public int myID;

        public TeamSide MyTeam { get; private set; }

        public void SetStartValues(int id, string aiName, TeamSide team)
        {
            myID = id;
            MyTeam = team;
            foreach (HitBox box in GetComponentsInChildren<HitBox>(true))
            {
                box.PlayerID = id;
            }
        }
    }

    /// <summary>A bot's health; HideAll and death hide the bot, Respawn brings it back.</summary>
    public partial class HealthScript : MonoBehaviour
    {
        public float maxHealth = 100f;
        float health = 100f;
        public BaseScript myAIBaseScript;
        float invulnerableUntil;

        partial void Registered();

        partial void Died(int shooterID, int weaponID);

        void Awake()
        {
            if (myAIBaseScript == null)
            {
                myAIBaseScript = GetComponentInParent<BaseScript>();
            }
            Registered();
        }

        public void Damage(float amount, int shooterID, int weaponID)
        {
            if (health <= 0f || Time.time < invulnerableUntil)
            {
                return;
            }
            health -= amount;
            if (health <= 0f)
            {
                Debug.Log("AI " + myAIBaseScript.myID + " killed by " + shooterID + " with weapon " + weaponID);
                HideAll();
                Died(shooterID, weaponID);
            }
        }

        public void HideAll()
        {
            gameObject.SetActive(false);
        }

        public void Respawn(Vector3 position, float invulnerableTime)
        {
            transform.position = position;
            health = maxHealth;
            invulnerableUntil = Time.time + invulnerableTime;
            gameObject.SetActive(true);
        }
    }

    public class HitBox : MonoBehaviour
    {
        public int PlayerID;

        public void ApplyDamage(float damage, int shooterID, int weaponID)
        {
            GetComponentInParent<HealthScript>().Damage(damage, shooterID, weaponID);
        }
    }
}
