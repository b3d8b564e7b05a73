/*
 * Wraps Unity's console logging so every message carries a tag prefix and can be tinted with
 * rich-text colour. Each method has the Conditional attribute, so the compiler drops every call,
 * argument evaluation included, unless DEVELOPMENT_BUILD is defined where the call is compiled.
 * Log, LogWarning and LogError differ only in which Debug method receives the finished string.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class DebugLog
{
	/// <summary>
	/// Prefix used when no object is passed or the object is null.
	/// </summary>
	const string DefaultTag = "DEBUG";

	[Conditional("DEVELOPMENT_BUILD")]
	public static void Log(string message)
	{
		string debugText = DefaultTag;
		Debug.Log(debugText + " : " + message);
	}

	[Conditional("DEVELOPMENT_BUILD")]
	public static void Log(string message, object obj, Color colour = default(Color))
	{
		string debugText = DefaultTag;

		if (obj != null)
		{
			// The tag becomes the type name without its namespace; for example, an object of type
			// Game.UI.Menu gives "Menu : message".
			string[] name = obj.GetType().ToString().Split('.');
			debugText = name[name.Length - 1];
		}

		// default(Color) is transparent black and means no tags. Any other colour, even black with
		// full alpha, is wrapped; for example, Color.red yields <color=#FF0000>, since
		// ToHtmlStringRGB drops alpha.
		string preColour = colour != default(Color) ? "<color=#" + ColorUtility.ToHtmlStringRGB(colour) + ">" : string.Empty;
		string postColour = colour != default(Color) ? "</color>" : string.Empty;
		Debug.Log(debugText + " : " + preColour + message + postColour);
	}

	/// <summary>
	/// Colour without an object keeps the default tag.
	/// </summary>
	[Conditional("DEVELOPMENT_BUILD")]
	public static void Log(string message, Color colour)
	{
		string debugText = DefaultTag;
		string preColour = colour != default(Color) ? "<color=#" + ColorUtility.ToHtmlStringRGB(colour) + ">" : string.Empty;
		string postColour = colour != default(Color) ? "</color>" : string.Empty;
		Debug.Log(debugText + " : " + preColour + message + postColour);
	}

	[Conditional("DEVELOPMENT_BUILD")]
	public static void LogWarning(string message)
	{
		string debugText = DefaultTag;
		Debug.LogWarning(debugText + " : " + message);
	}

	/// <summary>
	/// Same tag and colour rules as the matching Log overload, sent to the console as a warning.
	/// </summary>
	[Conditional("DEVELOPMENT_BUILD")]
	public static void LogWarning(string message, object obj, Color colour = default(Color))
	{
		string debugText = DefaultTag;

		if (obj != null)
		{
			string[] name = obj.GetType().ToString().Split('.');
			debugText = name[name.Length - 1];
		}

		string preColour = colour != default(Color) ? "<color=#" + ColorUtility.ToHtmlStringRGB(colour) + ">" : string.Empty;
		string postColour = colour != default(Color) ? "</color>" : string.Empty;
		Debug.LogWarning(debugText + " : " + preColour + message + postColour);
	}

	[Conditional("DEVELOPMENT_BUILD")]
	public static void LogWarning(string message, Color colour)
	{
		string debugText = DefaultTag;
		string preColour = colour != default(Color) ? "<color=#" + ColorUtility.ToHtmlStringRGB(colour) + ">" : string.Empty;
		string postColour = colour != default(Color) ? "</color>" : string.Empty;
		Debug.LogWarning(debugText + " : " + preColour + message + postColour);
	}

	[Conditional("DEVELOPMENT_BUILD")]
	public static void LogError(string message)
	{
		string debugText = DefaultTag;
		Debug.LogError(debugText + " : " + message);
	}

	/// <summary>
	/// Same as the warning overload, but reported through Debug.LogError.
	/// </summary>
	[Conditional("DEVELOPMENT_BUILD")]
	public static void LogError(string message, object obj, Color colour = default(Color))
	{
		string debugText = DefaultTag;

		if (obj != null)
		{
			string[] name = obj.GetType().ToString().Split('.');
			debugText = name[name.Length - 1];
		}

		string preColour = colour != default(Color) ? "<color=#" + ColorUtility.ToHtmlStringRGB(colour) + ">" : string.Empty;
		string postColour = colour != default(Color) ? "</color>" : string.Empty;
		Debug.LogError(debugText + " : " + preColour + message + postColour);
	}

	[Conditional("DEVELOPMENT_BUILD")]
	public static void LogError(string message, Color colour)
	{
		string debugText = DefaultTag;
		string preColour = colour != default(Color) ? "<color=#" + ColorUtility.ToHtmlStringRGB(colour) + ">" : string.Empty;
		string postColour = colour != default(Color) ? "</color>" : string.Empty;
		Debug.LogError(debugText + " : " + preColour + message + postColour);
	}

}
