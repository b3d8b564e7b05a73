/*
 * Declares an empty ScriptableObject type with no fields or methods.
 */
using UnityEngine;

public class SpawnManager : ScriptableObject
{

}
