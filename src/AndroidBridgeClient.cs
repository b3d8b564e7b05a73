/*
 * Forwards calls from Unity C# code to one Java object, which a static getInstance method on an
 * Android class supplies. The constructor looks that object up and stores it in a static field.
 * Each instance method then calls one Java method on it by name and passes a single argument: a
 * string, a bool, or a string-keyed dictionary first turned into JSON text. Many static accessors
 * and the Instance property lazily create and return one shared client. No method reads a result
 * back from Java.
 */
using System.Collections.Generic;
using IronSourceJSON;
using UnityEngine;

public class AndroidBridgeClient
{
	/// <summary>
	/// Shared client returned by every static accessor and by Instance; it stays null until the
	/// first of them runs, and a direct constructor call does not set it.
	/// </summary>
	private static AndroidBridgeClient instance;

	private const string UnsupportedPlatform = "Unsupported Platform";

	/// <summary>
	/// Fully qualified name of the Java class whose static getInstance the constructor calls; the
	/// constructor depends on this class being present in the Android build.
	/// </summary>
	private static readonly string AndroidBridgeClassName = "com.ironsource.unity.androidbridge.AndroidBridge";

	/// <summary>
	/// Static, so it is shared by every AndroidBridgeClient; each constructor run overwrites it,
	/// and all instance methods use whatever value was stored last.
	/// </summary>
	private static AndroidJavaObject androidBridge;

	public void ShowJoinGroupDialog(Dictionary<string, string> parameters)
	{
		// Json.Serialize turns the dictionary into the text of one JSON object, e.g. a single
		// entry id=7 becomes {"id":"7"}, so the Java method receives one String argument.
		string json = Json.Serialize(parameters);
		// Wrapping the argument in an explicit one-element object array is the same as passing it
		// directly through Call's params parameter, as some other methods do; either way the Java
		// method sees one String.
		androidBridge.Call("Call Join Group Dialog", new object[1] { json });
	}

	public void SendDeltaMarker(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call(" ∆ ", new object[1] { json });
	}

	/// <summary>
	/// One of several accessors with identical bodies: each checks the shared instance field and
	/// constructs the client only when it is null, so whichever accessor runs first does the Java
	/// lookup and later calls to any of them return that same object.
	/// </summary>
	public static AndroidBridgeClient GetDefaultBridge()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	/// <summary>
	/// Public, so it can be called directly; doing so creates a separate client, and because
	/// androidBridge is static it also replaces the Java object that the shared client uses.
	/// </summary>
	public AndroidBridgeClient()
	{
		using AndroidJavaClass androidJavaClass = new AndroidJavaClass(AndroidBridgeClassName);
		// The using declaration disposes the AndroidJavaClass wrapper when the constructor
		// returns; the AndroidJavaObject returned by getInstance is a separate reference and is
		// the one kept.
		androidBridge = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance");
	}

	public void RequestOfferwallCredits(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("getOfferwallCredits", new object[1] { json });
	}

	public void SendThrasherEvent(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("Thrasher", new object[1] { json });
	}

	public void SetLanguageSetting(string value)
	{
		// A C# string is passed straight through; Unity maps it to java.lang.String when it builds
		// the JNI signature used to find the Java method.
		androidBridge.Call("setLanguage", value);
	}

	public void SetRewardedVideoParams(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("setRewardedVideoCustomParams", json);
	}

	public void LogTimeAndText(string value)
	{
		androidBridge.Call("Time: {0}\nText: {1}", value);
	}

	public void SetClientCallbacksEnabled(bool enabled)
	{
		// A bool is sent as a Java boolean, so the named Java method has to accept a boolean for
		// the lookup to match; the dictionary and string methods need a String parameter instead.
		androidBridge.Call("setClientSideCallbacks", enabled);
	}

	public void SendColorTagFlag(bool enabled)
	{
		androidBridge.Call("</color>", enabled);
	}

	public void LogPhotonViewRegistration(string value)
	{
		androidBridge.Call("Registered PhotonView: ", value);
	}

	/// <summary>
	/// Property form of the same lazy accessor, reading and writing the same instance field as the
	/// Get methods.
	/// </summary>
	public static AndroidBridgeClient Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AndroidBridgeClient();
			}
			return instance;
		}
	}

	public static AndroidBridgeClient GetBridgeInstance()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public static AndroidBridgeClient GetCachedBridge()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public static AndroidBridgeClient GetActiveBridge()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public void SetCurrentSceneFlag(bool enabled)
	{
		androidBridge.Call("curScn", enabled);
	}

	public void SetPlayerFirstBootFlag(bool enabled)
	{
		androidBridge.Call("Is_PlayerFirstBoot", enabled);
	}

	public void SendUnityMessage(string value)
	{
		androidBridge.Call("Unity", value);
	}

	public static AndroidBridgeClient GetSingletonBridge()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public void SendReferenceTime(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("ReferenceTime", json);
	}

	public void SetRichTextSample(bool enabled)
	{
		androidBridge.Call("Example <sprite=2> of using <sprite=7> <#ffa000>Graphics Inline</color> <sprite=5> with Text in <font=\"Bangers SDF\" material=\"Bangers SDF - Drop Shadow\">TextMesh<#40a0ff>Pro</color></font><sprite=0> and Unity<sprite=2>", enabled);
	}

	public void SetMediaSourceFlag(bool enabled)
	{
		androidBridge.Call("Media Source", enabled);
	}

	public void SendMegabyteUnit(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call(" MB", new object[1] { json });
	}

	public void SendBoldItalicStyle(string value)
	{
		androidBridge.Call("Bold&Italic", value);
	}

	public void SendChatOperationFailure(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		// The braces in the literal are part of the method name passed to Call; nothing here
		// formats them, and the JSON text is the only argument.
		androidBridge.Call("Chat Operation {0} failed (Code: {1}). Debug Message: {2}", json);
	}

	public void SendChangePlayerTeam(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("RPC_ChangePlayerTeam", json);
	}

	public void SendDropStone(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("Drop Stone", json);
	}

	public void SendSpecialWeapon(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("Special Weapon", new object[1] { json });
	}

	public void SendBloomLensDirt(string value)
	{
		androidBridge.Call("BLOOM_LENS_DIRT", value);
	}

	public void SendDelayValue(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("Delay", json);
	}

	public void SendMarshalKing(string value)
	{
		androidBridge.Call("MarshalKing", value);
	}

	public void SendDisabledOption(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("None (disabled)", new object[1] { json });
	}

	public void SendOperationPrefix(string value)
	{
		androidBridge.Call("Operation ", value);
	}

	public void SetCommandoFlag(bool enabled)
	{
		androidBridge.Call("Commando", enabled);
	}

	public void SetOfferwallParams(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("setOfferwallCustomParams", new object[1] { json });
	}

	public void SendThrowableType(string value)
	{
		androidBridge.Call("java.lang.Throwable", value);
	}

	public void SendMidbpikPayload(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("MIDBPIKCAKO", new object[1] { json });
	}

	public static AndroidBridgeClient GetBridgeProvider()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public void SetWebSocketFlag(bool enabled)
	{
		androidBridge.Call("ws://", enabled);
	}

	public void SendTenLaunches(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("10launches", new object[1] { json });
	}

	public void LogProtocolLeaveWarning(string value)
	{
		androidBridge.Call("Using PhotonServerSettings.Protocol when leaving the NameServer (AuthMode is AuthOnceWss): ", value);
	}

	public static AndroidBridgeClient GetBridgeSource()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public void SendLobbyJoinLog(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("OnJoinedLobby(). This client is connected and does get a room-list, which gets stored as PhotonNetwork.GetRoomList(). This script now calls: PhotonNetwork.JoinRandomRoom();", json);
	}

	public void SendFifteenLaunches(bool enabled)
	{
		androidBridge.Call("15launches", enabled);
	}

	public void SendRoundDuration(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("RoundDuration", json);
	}

	public static AndroidBridgeClient GetBridgeHandle()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public void SendUniRateManager(string value)
	{
		androidBridge.Call("UniRateManager", value);
	}

	public void SendFactoryTempTexture(string value)
	{
		androidBridge.Call("FactoryTempTexture", value);
	}

	public void SendColorTagPayload(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		// Uses the same Java method name as SendColorTagFlag but passes a String instead of a
		// boolean, so the two calls match different Java overloads by their JNI signatures.
		androidBridge.Call("</color>", new object[1] { json });
	}

	public void SendRKey(string value)
	{
		androidBridge.Call("R", value);
	}

	public void SendBackToMainScene(string value)
	{
		androidBridge.Call("Back To Main Scene", value);
	}

	public static AndroidBridgeClient GetBridgeReference()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public static AndroidBridgeClient GetMainBridge()
	{
		if (instance == null)
		{
			instance = new AndroidBridgeClient();
		}
		return instance;
	}

	public void SendChromaticAberrationSpectrum(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		androidBridge.Call("_ChromaticAberration_Spectrum", new object[1] { json });
	}

	public void LogRateFormat(Dictionary<string, string> parameters)
	{
		string json = Json.Serialize(parameters);
		// As in SendChatOperationFailure, the {0} stays part of the method name, and the
		// serialized dictionary is sent unchanged.
		androidBridge.Call("Rate {0}", json);
	}
}
