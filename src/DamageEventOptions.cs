/// <summary>
/// The content of the hit event (Envelope2) that DamageManager publishes when a shot hits; it carries
/// no data, the event itself is the message.
/// </summary>
public struct DamageEventOptions
{
}
