/*
 * Unity component that only holds a public AimAssistTarget reference.
 */
using UnityEngine;


public class AimAssistRouter : MonoBehaviour
{
    public AimAssistTarget Target;

}
