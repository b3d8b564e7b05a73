/*
 * Adds or removes one target with the static TacticalAI controller, then asks the controller to
 * update enemy lists after each change.
 */
using UnityEngine;

public class AITargetUpdater : MonoBehaviour{

    public TacticalAI.TargetScript MyTargetScript;

    public void Active()
    {
        TacticalAI.ControllerScript.currentController.AddTarget(MyTargetScript.myTeamID, MyTargetScript.transform, MyTargetScript);
        TacticalAI.ControllerScript.currentController.UpdateAllEnemiesEnemyLists();
    }

    public void Deactive()
    {
        // Removal goes by the target's unique ID, while adding passes its team ID, transform and
        // script.
        TacticalAI.ControllerScript.currentController.RemoveTargetFromTargetList(MyTargetScript.GetUniqueID());
        TacticalAI.ControllerScript.currentController.UpdateAllEnemiesEnemyLists();
    }
}
