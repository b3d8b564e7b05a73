/*
 * Exposes the most recently awakened instance through a static field, alongside a public list of
 * aim-assist targets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AimAssistManager : MonoBehaviour
{

    public static AimAssistManager Instance;
    public List<AimAssistTarget> AimAssistTargets = new List<AimAssistTarget>();


    private void Awake()
    {
        Instance = this;
    }
}
