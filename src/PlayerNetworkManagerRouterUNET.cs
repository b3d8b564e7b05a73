/*
 * Keeps a networked float counting up by one each second, and exposes the most recently awakened
 * instance through the static Instance field.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class PlayerNetworkManagerRouterUNET : NetworkBehaviour
{
    public static PlayerNetworkManagerRouterUNET Instance;

    [SyncVar] public float Time;
    public float SyncedTime
    {
        get => Time;
        // SetSyncVar stores the value and flags dirty bit 1, so UNET replicates the change.
        set => SetSyncVar( value, ref Time, 1u );
    }

    void Awake()
    {
        Instance = this;
        StartCoroutine( TickSyncedTime() );
    }

    IEnumerator TickSyncedTime()
    {
        while ( true )
        {
            yield return new WaitForSeconds( 1.0f );
            SyncedTime = Time + 1.0f;
        }
    }
}
