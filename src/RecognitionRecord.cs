/// <summary>
/// Holds who sent a Photon message, its raw integer timestamp and the related view, and groups byte
/// event code constants 200 through 211.
/// </summary>
public struct PhotonMessageInfo {
    private readonly int timestamp;
    public readonly NetworkPlayerRef Sender;
    public readonly PhotonView View;

    public override string ToString() {
        // Placeholder {1} is the sender and {0} the sent time, so the sender prints first despite
        // the argument order.
        return string.Format("[PhotonMessageInfo: Sender='{1}' Senttime={0}]", this.SentTime, this.Sender);
    }

    public PhotonMessageInfo(NetworkPlayerRef _sender, int _timestamp, PhotonView _photonView) {
        this.Sender = _sender;
        this.timestamp = _timestamp;
        this.View = _photonView;
    }

    public double SentTime {
        // The uint cast reads a negative timestamp as a wrapped value, so -1000 gives 4294966.296
        // rather than -1.0.
        get { return (uint) this.timestamp / 1000.0; }
    }
}

internal class EventCodes {
    public const byte EventCode200 = 200;
    public const byte EventCode201 = 201;
    public const byte EventCode202 = 202;
    public const byte EventCode203 = 203;
    public const byte EventCode204 = 204;
    public const byte EventCode205 = 205;
    public const byte EventCode206 = 206;
    public const byte EventCode207 = 207;
    public const byte EventCode208 = 208;
    public const byte EventCode209 = 209;
    public const byte EventCode210 = 210;
    public const byte EventCode211 = 211;
}
