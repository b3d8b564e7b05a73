/*
 * Holds one static instance per closed type T; Instance stays null until InitSingleton runs, and
 * each later call overwrites it.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T CurrentInstance { get; set; }

    public static T Instance
    {
        get
        {
            return CurrentInstance;
        }
    }

    public static void InitSingleton(T instance)
    {
        CurrentInstance = instance;
    }
}
