/// <summary>
/// Byte constants 0, 1 and 2 for the default, unreliable and reliable channels.
/// </summary>
public static class ChannelIds
{
    public const byte DefaultChannel = 0;

    public const byte UnreliableChannel = 1;

    public const byte ReliableChannel = 2;
}
