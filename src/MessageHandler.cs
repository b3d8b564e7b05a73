/// <summary>
/// Delegate that receives an event name and a string payload.
/// </summary>
public delegate void MessageHandler(string eventName, string payload);
