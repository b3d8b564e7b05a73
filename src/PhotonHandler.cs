/*
 * Keeps a single persistent Unity object that drives the networking peer every frame. Each frame
 * it drains incoming commands, runs view updates on one interval and flushes outgoing commands on
 * another. A background callback, started from Awake, sends acknowledgements when the frame loop
 * isn't sending, and disconnects once the app has stayed paused longer than the background
 * timeout. Scene loads, room creation and room joins pass level state to the peer. A coroutine
 * pings every available region, saves the fastest in player preferences and can connect to it.
 */
using ExitGames.Client.Photon;
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;



internal class PhotonHandler: MonoBehaviour
{
    public static PhotonHandler Instance = null;
    public int updateInterval;
    public int updateIntervalOnSerialize;
    private int nextSendTickCount;
    private int nextSendTickCountOnSerialize;
    private static bool sendThreadShouldRun;
    private static Stopwatch timerToStopConnectionInBackground;
    protected internal static bool isQuitting;
    protected internal static Type handlerType;
    private const string AppPrefsPropsString = "PUNCloudBestRegion";
    private static UnityEngine.Events.UnityAction<Scene, LoadSceneMode> SceneLoaded;

    protected void Awake()
    {
        // An older handler with a live game object is destroyed, so only the newest one drives the
        // peer and the static Instance points at it.
        if ((Instance != null) && (Instance != this) && (Instance.gameObject != null))
        {
            DestroyImmediate(Instance.gameObject);
        }

        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        // Intervals are milliseconds between sends: a sendRate of 20 gives 1000 / 20 = 50 ms.
        // Integer division makes any rate above 1000 give 0, and a rate of 0 throws.
        updateInterval = 1000 / NetworkClient2.sendRate;
        updateIntervalOnSerialize = 1000 / NetworkClient2.sendRateOnSerialize;

        StartFallbackSendAckThread();
    }

    protected void Update()
    {
        if (NetworkClient2.networkingPeer == null)
        {
            UnityEngine.Debug.LogError("NetworkPeer broke!");
            return;
        }

        // Nothing is pumped before a connection exists, after disconnecting or in offline mode.
        if ((NetworkClient2.connectionStateDetailed == PeerState.PeerCreated || NetworkClient2.connectionStateDetailed == PeerState.Disconnected || NetworkClient2.offlineMode))
        {
            return;
        }

        if (!NetworkClient2.isMessageQueueRunning)
        {
            return;
        }

        // Dispatch repeats until the peer reports nothing left or the queue is paused mid-loop, so
        // one frame drains all queued incoming commands.
        bool doDispatch = true;
        while (NetworkClient2.isMessageQueueRunning && doDispatch)
        {
            doDispatch = NetworkClient2.networkingPeer.DispatchIncomingCommands();
        }


        int currentMSecs = (int)(Time.realtimeSinceStartup * 1000.0f);

        // Clearing nextSendTickCount after a view update forces the send block below to run in the
        // same frame, so serialized data goes out at once instead of waiting up to one send
        // interval.
        if (NetworkClient2.isMessageQueueRunning && currentMSecs > nextSendTickCountOnSerialize)
        {
            NetworkClient2.networkingPeer.RunViewUpdate();
            nextSendTickCountOnSerialize = currentMSecs + updateIntervalOnSerialize;
            nextSendTickCount = 0;
        }

        // Time is read again after the view update, so the next send deadline counts from after
        // that work.
        currentMSecs = (int)(Time.realtimeSinceStartup * 1000.0f);
        if (currentMSecs > nextSendTickCount)
        {
            bool doSend = true;
            while (NetworkClient2.isMessageQueueRunning && doSend)
            {
                doSend = NetworkClient2.networkingPeer.SendOutgoingCommands();
            }
            nextSendTickCount = currentMSecs + updateInterval;
        }
    }

    protected void OnDestroy()
    {
        StopFallbackSendAckThread();
    }

    protected void OnApplicationQuit()
    {
        isQuitting = true;
        StopFallbackSendAckThread();
        NetworkClient2.Disconnect();
    }

    protected void OnApplicationPause(bool pause)
    {
        // Pause time is tracked only when a timeout above 0.1 s is set. The timer is reset on
        // every change and runs only while paused, so its elapsed time covers just the current
        // pause. FallbackSendAckThread reads that value.
        if (NetworkClient2.BackgroundTimeout > 0.1f)
        {
            if (timerToStopConnectionInBackground == null)
            {
                timerToStopConnectionInBackground = new Stopwatch();
            }

            timerToStopConnectionInBackground.Reset();
            if (pause)
            {
                timerToStopConnectionInBackground.Start();
            }
            else
            {
                timerToStopConnectionInBackground.Stop();
            }
        }
    }

    protected void Start()
    {
        // The delegate is created once and kept in a static field, while the subscription is added
        // on each Start.
        if (SceneLoaded == null)
        {
            SceneLoaded = new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
        }
        SceneManager.sceneLoaded += SceneLoaded;
    }

    static void OnSceneLoaded(Scene scene, LoadSceneMode loadingMode)
    {
        NetworkClient2.networkingPeer.NewSceneLoaded();
        NetworkClient2.networkingPeer.SetLevelInPropsIfSynced(SceneInfo.SceneName);
    }

    protected void OnCreatedRoom()
    {
        NetworkClient2.networkingPeer.SetLevelInPropsIfSynced(SceneInfo.SceneName);
    }

    protected void OnJoinedRoom()
    {
        NetworkClient2.networkingPeer.LoadLevelIfSynced();
    }

    public static void StopFallbackSendAckThread()
    {
        sendThreadShouldRun = false;
    }

    static public void StartFallbackSendAckThread()
    {
        // Repeated Awake calls return here instead of registering a second background caller.
        if (sendThreadShouldRun) return;

        sendThreadShouldRun = true;
        SupportClass.StartBackgroundCalls(FallbackSendAckThread, 100);
    }

    /// <summary>
    /// Returns sendThreadShouldRun, so the result turns false once StopFallbackSendAckThread clears
    /// the flag.
    /// </summary>
    public static bool FallbackSendAckThread()
    {
        if (sendThreadShouldRun && !NetworkClient2.offlineMode && NetworkClient2.networkingPeer != null)
        {
            // BackgroundTimeout is in seconds and the stopwatch counts milliseconds. With a 60 s
            // timeout, the disconnect happens after 60000 ms paused. Stopping and resetting the
            // timer makes it fire once per pause.
            if (timerToStopConnectionInBackground != null && NetworkClient2.BackgroundTimeout > 0.1f && timerToStopConnectionInBackground.ElapsedMilliseconds > NetworkClient2.BackgroundTimeout*1000)
            {
                if (NetworkClient2.IsReady2)
                {
                    NetworkClient2.Disconnect();
                }

                timerToStopConnectionInBackground.Stop();
                timerToStopConnectionInBackground.Reset();
                return sendThreadShouldRun;
            }

            // Acks alone are sent when the queue is paused or no outgoing send has happened for
            // over 200 ms of connection time, keeping the link alive while Update isn't sending.
            if (!NetworkClient2.isMessageQueueRunning || NetworkClient2.networkingPeer.ConnectionTime - NetworkClient2.networkingPeer.LastSendOutgoingTime > 200)
            {
                NetworkClient2.networkingPeer.SendAcksOnly();
            }
        }

        return sendThreadShouldRun;
    }

    internal static Region BestRegion
    {
        get
        {
            // A missing or empty preference yields Region.none. The setter deletes the key for
            // none, so the two sides round-trip.
            string prefsRegionCode = PlayerPrefs.GetString(AppPrefsPropsString, string.Empty);
            if (!string.IsNullOrEmpty(prefsRegionCode))
            {
                Region loadedRegion = TimedEntry.ParseRegionBeforeSlash(prefsRegionCode);
                return loadedRegion;
            }

            return Region.none;
        }
        set
        {
            if (value == Region.none)
            {
                PlayerPrefs.DeleteKey(AppPrefsPropsString);
            }
            else
            {
                PlayerPrefs.SetString(AppPrefsPropsString, value.ToString());
            }
        }
    }

    protected internal static void StartLeaveRoomCoroutine()
    {
        // Needs Instance to be set by Awake; a null Instance throws here.
        Instance.StartCoroutine(Instance.LeaveRoomRoutine(true));
    }

    internal IEnumerator LeaveRoomRoutine(bool connectToBest)
    {
        // Polls every 0.25 s while the peer is connecting or connected to the name server. Any
        // other state ends the routine with an error.
        while (NetworkClient2.networkingPeer.AvailableRegions == null)
        {
            if (NetworkClient2.connectionStateDetailed != PeerState.ConnectingToNameServer && NetworkClient2.connectionStateDetailed != PeerState.ConnectedToNameServer)
            {
                UnityEngine.Debug.LogError("Call ConnectToNameServer to ping available regions.");
                yield break;
            }

            UnityEngine.Debug.Log("Waiting for AvailableRegions. State: " + NetworkClient2.connectionStateDetailed + " Server: " + NetworkClient2.ServerAddress + " PhotonNetwork.networkingPeer.AvailableRegions " + (NetworkClient2.networkingPeer.AvailableRegions != null));
            yield return new WaitForSeconds(0.25f);
        }

        if (NetworkClient2.networkingPeer.AvailableRegions == null || NetworkClient2.networkingPeer.AvailableRegions.Count == 0)
        {
            UnityEngine.Debug.LogError("No regions available. Are you sure your appid is valid and setup?");
            yield break;
        }

        // One ping coroutine per region runs concurrently on Instance. The loop below checks every
        // 0.1 s until the pinger reports idle.
        RegionPinger pinger = new RegionPinger();
        foreach (TimedEntry region in NetworkClient2.networkingPeer.AvailableRegions)
        {
            Instance.StartCoroutine(pinger.CreatePingRoutine08(region));
        }

        while (!pinger.IsIdle)
        {
            yield return new WaitForSeconds(0.1f);
        }

        TimedEntry best = pinger.BestRegion;
        // Assigning the property saves the region to player preferences for later runs.
        BestRegion = best.Region;

        UnityEngine.Debug.Log("Found best region: '" + best.Region + "' ping: " + best.Milliseconds + ". Calling ConnectToRegionMaster() is: " + connectToBest);

        if (connectToBest)
        {
            NetworkClient2.networkingPeer.ConnectToRegionMaster(best.Region);
        }
    }
}
