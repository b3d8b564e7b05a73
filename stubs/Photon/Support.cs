// Stand-in for PUN's PhotonPingManager (RegionPinger: pings regions and keeps the best) and its
// SupportLogging component (logs the connection for support), which SupportLogger puts in place.
using System.Collections;
using UnityEngine;

public class RegionPinger
{
    int running;

    public TimedEntry BestRegion { get; private set; }

    public bool IsIdle => running == 0;

    /// <summary>Pings the region's server: the in-process server answers within the peer's round trip.</summary>
    public IEnumerator CreatePingRoutine08(TimedEntry region)
    {
        running++;
        yield return null;
        region.Milliseconds = NetworkClient2.GetPing();
        if (BestRegion == null || region.Milliseconds < BestRegion.Milliseconds)
        {
            BestRegion = region;
        }
        running--;
    }
}

public class SupportLogging : MonoBehaviour
{
    public bool LogTrafficStats;

    void Start()
    {
        if (LogTrafficStats)
        {
            InvokeRepeating("LogStats", 10f, 10f);
        }
    }

    void OnJoinedRoom()
    {
        LogStats();
    }

    void OnLeftRoom()
    {
        LogStats();
    }

    public void LogStats()
    {
        Debug.Log("SupportLogger " + NetworkClient2.connectionStateDetailed + " " + NetworkClient2.Room + " ping: " + NetworkClient2.GetPing() + " ms");
    }
}
