/*
 * Holds ping-monitoring limits and indicator styling in an asset created from the editor's asset
 * menu. The fields are private and serialized so they can be edited in the Inspector, and
 * read-only properties expose them so code reading the asset cannot change them.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Ping Checker Settings")]
public class PingCheckerSettings : ScriptableObject
{
    [SerializeField, Tooltip("The amount of ping to warn/disconnect player")] private int _pingLimit;
    [SerializeField, Tooltip("The interval of checking ping")] private int _checkInterval;
    [SerializeField, Tooltip("How many pings should be recorded. All of them will be checked if they are bigger than PingLimit and start warning/disconnecting player.")]
    private int _collectPingCount;
    [SerializeField, Tooltip("The player is going to be warned for this interval Amount before getting disconnected")] private int _warnFor;
    /// <summary>
    /// _disconnectIn is a float while the other timing fields are integers, so it can hold
    /// fractional values.
    /// </summary>
    [SerializeField, Tooltip("In how much seconds the player should be disconnected")] private float _disconnectIn;
    /// <summary>
    /// Header only groups the following fields under a caption in the Inspector; it does not change
    /// how they are stored.
    /// </summary>
    [Header("Visual Indicator Settings")] 
    [SerializeField] private float _minAlpha;
    [SerializeField] private Color _warningColor;
    [SerializeField] private float _blinkTime;
    [SerializeField] private Color _disconnectColor;

    public float BlinkTime => _blinkTime;

    public int PingLimit => _pingLimit;

    public float MinAlpha => _minAlpha;

    public Color DisconnectColor => _disconnectColor;

    public int CheckInterval => _checkInterval;

    public Color WarningColor => _warningColor;

    public int CollectPingCount => _collectPingCount;

    public int WarnFor => _warnFor;

    public float DisconnectIn => _disconnectIn;
}
