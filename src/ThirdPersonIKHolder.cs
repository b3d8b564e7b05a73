/*
 * Exposes right- and left-hand target transforms, assigned in the Inspector.
 */
using UnityEngine;


public class ThirdPersonIKHolder : MonoBehaviour
{
    public Transform RightHandTarget;
    public Transform LeftHandTarget;
}
