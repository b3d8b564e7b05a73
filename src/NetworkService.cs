/*
 * A single shared facade that forwards every instance call unchanged to one IMessageChannel held
 * in channel. The private constructor sets that channel to an OfflineNetwork, so all calls reach
 * that object. GetInstance, GetSharedInstance and the Instance property share one lazily created
 * instance field and return the same object. Many differently named methods forward to the same
 * channel method. A few static helpers return fixed strings or the engine version.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NetworkService : IMessageChannel {
	/// <summary>
	/// Set only in the private constructor and never reassigned here, so every forwarded call acts
	/// on the same OfflineNetwork.
	/// </summary>
	private IMessageChannel channel;
	/// <summary>
	/// Whichever of the three static accessors runs first creates this, and the other two then
	/// return it.
	/// </summary>
	private static NetworkService instance;

	/// <summary>
	/// Private, so code outside this class reads it only through GetGameVersion.
	/// </summary>
	private const string GameVersion = "6.7.8";
	/// <summary>
	/// SendMessage compares its argument against these three values.
	/// </summary>
	public const string GenderMale = "male";
	public const string GenderFemale = "female";
	public const string GenderUnknown = "unknown";

	/// <summary>
	/// IsConnected, IsOnline, IsConnectedFlag and IsInLobbyFlag all return the same
	/// channel.IsConnected() result.
	/// </summary>
	public bool IsConnected () {
		return channel.IsConnected ();
	}

	/// <summary>
	/// Play, SendEventReliable, RaiseEventOptions and RaiseEventNow all pass size and options to
	/// the same two-argument channel.Play.
	/// </summary>
	public void Play (BannerSize size, SendOptions options) {
		channel.Play (size, options);
	}

	/// <summary>
	/// SetSynchronized, SetMuted, SetVisible2, SetCancelled and SetSceneSync all pass their flag to
	/// channel.SetMuted.
	/// </summary>
	public void SetSynchronized (bool muted) {
		channel.SetMuted (muted);
	}

	public void SetPaused (bool enabled) {
		channel.SetEnabled (enabled);
	}

	public bool HasPlayerProperty (string name) {
		return channel.IsJoined (name);
	}

	/// <summary>
	/// Disconnect, FlushPending, FlushQueue, FlushAll, FlushStates and Connect all call
	/// channel.Connect() with no arguments, so one can replace another.
	/// </summary>
	public void Disconnect () {
		channel.Connect ();
	}

	/// <summary>
	/// IsOpen, IsLobbyJoined, IsInLobbyCheck and IsDisconnected all return channel.IsOpen().
	/// </summary>
	public bool IsOpen () {
		return channel.IsOpen ();
	}

	public void LeaveRoom () {
		channel.Clear ();
	}

	/// <summary>
	/// SetNamedProperty, SetCustomProperties and the two-argument Kick share channel.Kick(id,
	/// name).
	/// </summary>
	public void SetNamedProperty (string id, string name) {
		channel.Kick (id, name);
	}

	/// <summary>
	/// JoinLobby, OpenLobby, EnterLobby and the parameterless Unsubscribe all call
	/// channel.Unsubscribe().
	/// </summary>
	public void JoinLobby () {
		channel.Unsubscribe ();
	}

	public bool IsLobbyJoined () {
		return channel.IsOpen ();
	}

	public void ConnectWithSettings (ParameterBuilder parameters) {
		channel.Notify (parameters);
	}

	public void Resume () {
		channel.Resume ();
	}

	/// <summary>
	/// JoinRoom, JoinRoomByName and Ban all pass the id to channel.Ban.
	/// </summary>
	public void JoinRoom (string id) {
		channel.Ban (id);
	}

	public void SetMuted (bool muted) {
		channel.SetMuted (muted);
	}

	/// <summary>
	/// Close, ResetAll and ResetSession all call the parameterless channel.Close().
	/// </summary>
	public void Close () {
		channel.Close ();
	}

	public void Join (string id) {
		channel.Join (id);
	}

	public void RemoveProperties (string topic, string[] values) {
		channel.Publish (topic, values);
	}

	/// <summary>
	/// IsPropertyKeySet, HasKeyOnce, HasKeyRecorded and IsSubscribed all return
	/// channel.IsSubscribed(key).
	/// </summary>
	public bool IsPropertyKeySet (string key) {
		return channel.IsSubscribed (key);
	}

	public void EndSession () {
		channel.Start ();
	}

	public void ResetStateOf (string name) {
		channel.Close (name);
	}

	public void RemoveSingleProperty (string topic) {
		channel.Publish (topic);
	}

	/// <summary>
	/// IsReady, IsConnectedReady, IsReadyNow, IsReadyFlag and IsReadyNowFlag all return
	/// channel.IsReady().
	/// </summary>
	public bool IsReady () {
		return channel.IsReady ();
	}

	public bool IsBanned (string id) {
		return channel.IsBanned (id);
	}

	public void SetVisible2 (bool muted) {
		channel.SetMuted (muted);
	}

	public void Kick (string id, string name) {
		channel.Kick (id, name);
	}

	/// <summary>
	/// SetTopic, SetUserNickname, SetDisplayName and SetNickName all write through
	/// channel.SetTopic, and GetTopic reads the channel's value back.
	/// </summary>
	public void SetTopic (string value) {
		channel.SetTopic (value);
	}

	public void SetUserNickname (string value) {
		channel.SetTopic (value);
	}

	public LabeledEntry GetChannel (string name) {
		return channel.GetChannel (name);
	}

	public bool IsOnline () {
		return channel.IsConnected ();
	}

	public bool HasRoomTag (string name) {
		return channel.IsPlaying (name);
	}

	public void Reset () {
		channel.Reset ();
	}

	public void FlushPending () {
		channel.Connect ();
	}

	public void ResetAll () {
		channel.Close ();
	}

	public void SendEventReliable (BannerSize size, SendOptions options) {
		channel.Play (size, options);
	}

	public void Unsubscribe (string name) {
		channel.Unsubscribe (name);
	}

	/// <summary>
	/// HasPlayer, HasPlayerNamed, IsMember, HasRoomKey and HasPropertyFor all return
	/// channel.IsMember(id).
	/// </summary>
	public bool HasPlayer (string id) {
		return channel.IsMember (id);
	}

	public void SetCustomProperties (string id, string name) {
		channel.Kick (id, name);
	}

	public bool IsConnectedReady () {
		return channel.IsReady ();
	}

	public bool IsReadyNow () {
		return channel.IsReady ();
	}

	public void JoinNamedLobby (string name) {
		channel.Unsubscribe (name);
	}

	public void SetAutoJoin (bool visible) {
		channel.SetVisible (visible);
	}

	public void CreateRoomWithName (string id, string name) {
		channel.Join (id, name);
	}

	public void SetVisible (bool visible) {
		channel.SetVisible (visible);
	}

	public void Start () {
		channel.Start ();
	}

	public void Connect () {
		channel.Connect ();
	}

	public bool HasPlayerNamed (string id) {
		return channel.IsMember (id);
	}

	public void CreateRoomNamed (string id, string name) {
		channel.Join (id, name);
	}

	public void ResetSession () {
		channel.Close ();
	}

	/// <summary>
	/// GetUnityVersion and GetEngineVersion both return Application.unityVersion, the version
	/// string of the running engine.
	/// </summary>
	public static string GetUnityVersion () {
		return Application.unityVersion;
	}

	public void SetDisplayName (string value) {
		channel.SetTopic (value);
	}

	public void FlushQueue () {
		channel.Connect ();
	}

	/// <summary>
	/// The first call creates the object, and its constructor attaches an OfflineNetwork. Later
	/// calls return that same object.
	/// </summary>
	public static NetworkService GetInstance () {
		if (instance == null) {
			instance = new NetworkService ();
		}
		return instance;
	}

	public void Subscribe (string channelName) {
		channel.Subscribe (channelName);
	}

	public void LeaveLobby () {
		channel.Refresh ();
	}

	public bool IsConnectedFlag () {
		return channel.IsConnected ();
	}

	public void Pause () {
		channel.Pause ();
	}

	public void Refresh () {
		channel.Refresh ();
	}

	/// <summary>
	/// Returns a fixed layer name and does not look up whether the layer exists.
	/// </summary>
	public static string GetUiLayerName () {
		return "UI";
	}

	public bool IsInLobbyFlag () {
		return channel.IsConnected ();
	}

	/// <summary>
	/// A call with only a topic, such as Publish("t"), binds to the Publish(string) overload, not
	/// to this one with an empty array, because C# prefers the non-expanded overload.
	/// </summary>
	public void Publish (string topic, params string[] values) {
		channel.Publish (topic, values);
	}

	public void SetPlayerTag (string id) {
		channel.Kick (id);
	}

	/// <summary>
	/// SetPlayerPropertiesArray passes its arguments to the same channel.PublishAll.
	/// </summary>
	public void PublishAll (string topic, params string[] values) {
		channel.PublishAll (topic, values);
	}

	public void ReconnectAgain () {
		channel.Resume ();
	}

	public void RaiseEventOptions (BannerSize size, SendOptions options) {
		channel.Play (size, options);
	}

	public bool IsMember (string id) {
		return channel.IsMember (id);
	}

	public void OpenLobby () {
		channel.Unsubscribe ();
	}

	public void Ban (string id) {
		channel.Ban (id);
	}

	public void SetNickName (string value) {
		channel.SetTopic (value);
	}

	public bool IsReadyFlag () {
		return channel.IsReady ();
	}

	public void CreateRoomByName (string id) {
		channel.Join (id);
	}

	public void Kick (string id) {
		channel.Kick (id);
	}

	public void RaiseEventWithData (BannerSize size, SendOptions options, string name) {
		channel.Play (size, options, name);
	}

	public void SetCancelled (bool muted) {
		channel.SetMuted (muted);
	}

	/// <summary>
	/// Only the exact, case-sensitive values "male", "female" and "unknown" are forwarded. "Male"
	/// or any other string is dropped without error. A null gender throws NullReferenceException
	/// because Equals is called on it.
	/// </summary>
	public void SendMessage (string gender) {
		if (gender.Equals (GenderMale)) {
			channel.SendMessage (GenderMale);
		} else if (gender.Equals (GenderFemale)) {
			channel.SendMessage (GenderFemale);
		} else if (gender.Equals (GenderUnknown)) {
			channel.SendMessage (GenderUnknown);
		}
	}

	public bool IsBlocked (string name) {
		return channel.IsBlocked (name);
	}

	public void RemoveAnyProperty (string topic) {
		channel.Publish (topic);
	}

	public void Join (string id, string name) {
		channel.Join (id, name);
	}

	public void FlushAll () {
		channel.Connect ();
	}

	public void EnterLobby () {
		channel.Unsubscribe ();
	}

	/// <summary>
	/// Shares the instance field with GetInstance and Instance, so all three return one object.
	/// </summary>
	public static NetworkService GetSharedInstance () {
		if (instance == null) {
			instance = new NetworkService ();
		}
		return instance;
	}

	public void JoinLobbyByName (string name) {
		channel.Unsubscribe (name);
	}

	public void Stop () {
		channel.Stop ();
	}

	public void JoinRoomByName (string id) {
		channel.Ban (id);
	}

	public LabeledEntry GetRoomByName (string name) {
		return channel.GetChannel (name);
	}

	public void SetPlayerPropertiesArray (string topic, string[] values) {
		channel.PublishAll (topic, values);
	}

	public static string GetGameVersion () {
		return GameVersion;
	}

	public void ClearInput () {
		channel.Leave ();
	}

	public bool IsReadyNowFlag () {
		return channel.IsReady ();
	}

	public static string GetAmbientOcclusionName () {
		return "Ambient Occlusion";
	}

	public bool HasKeyOnce (string key) {
		return channel.IsSubscribed (key);
	}

	public void Unsubscribe () {
		channel.Unsubscribe ();
	}

	public void LeaveRoomWithReason (string name) {
		channel.Refresh (name);
	}

	public void FlushStates () {
		channel.Connect ();
	}

	public bool HasKeyRecorded (string key) {
		return channel.IsSubscribed (key);
	}

	public bool HasRoomAttribute (string name) {
		return channel.IsPlaying (name);
	}

	public void ClearInputState () {
		channel.Leave ();
	}

	/// <summary>
	/// Subscribe, SetRegionCode, SetRegionName, SetRegionKey and SetRegionPreferred all pass their
	/// string to channel.Subscribe.
	/// </summary>
	public void SetRegionCode (string channelName) {
		channel.Subscribe (channelName);
	}

	/// <summary>
	/// Uses the same lazy check as GetInstance and GetSharedInstance.
	/// </summary>
	public static NetworkService Instance {
		get {
			if (instance == null) {
				instance = new NetworkService ();
			}
			return instance;
		}
	}

	/// <summary>
	/// The int goes through unchecked. SetMaxPlayersCount forwards to the same channel.SetVolume.
	/// </summary>
	public void SetVolume (int volume) {
		channel.SetVolume (volume);
	}

	public bool HasRoomKey (string id) {
		return channel.IsMember (id);
	}

	public void RaiseEventNow (BannerSize size, SendOptions options) {
		channel.Play (size, options);
	}

	public void SetEnabled (bool enabled) {
		channel.SetEnabled (enabled);
	}

	public void SetRegionName (string channelName) {
		channel.Subscribe (channelName);
	}

	public bool IsSubscribed (string key) {
		return channel.IsSubscribed (key);
	}

	public void SetPausedFlag (bool enabled) {
		channel.SetEnabled (enabled);
	}

	/// <summary>
	/// The dictionary is passed by reference, so any change the channel makes to it is seen by the
	/// caller.
	/// </summary>
	public void Configure (Dictionary<string, string> settings) {
		channel.Configure (settings);
	}

	/// <summary>
	/// Play, RaiseEventWithData, SendEventTagged and SendEventDelayed all forward to the
	/// three-argument channel.Play.
	/// </summary>
	public void Play (BannerSize size, SendOptions options, string name) {
		channel.Play (size, options, name);
	}

	public void SendEventTagged (BannerSize size, SendOptions options, string name) {
		channel.Play (size, options, name);
	}

	public void SetRegionKey (string channelName) {
		channel.Subscribe (channelName);
	}

	public void SetMaxPlayersCount (int volume) {
		channel.SetVolume (volume);
	}

	public void ExitLobby () {
		channel.Stop ();
	}

	public void Notify (ParameterBuilder parameters) {
		channel.Notify (parameters);
	}

	public void SetSceneSync (bool muted) {
		channel.SetMuted (muted);
	}

	public bool IsInLobbyCheck () {
		return channel.IsOpen ();
	}

	public void ClearIdle () {
		channel.Leave ();
	}

	public static string GetEngineVersion () {
		return Application.unityVersion;
	}

	public void Close (string name) {
		channel.Close (name);
	}

	public bool IsJoined (string name) {
		return channel.IsJoined (name);
	}

	/// <summary>
	/// Returns fixed text, and nothing in this class uses it.
	/// </summary>
	public static string GetNotConnectedMessage () {
		return "Cannot send messages when not connected. Either connect to Photon OR use offline mode!";
	}

	public void ConnectWithOptions (ParameterBuilder parameters) {
		channel.Notify (parameters);
	}

	public void LeaveRoomByName (string name) {
		channel.Refresh (name);
	}

	public void Publish (string topic) {
		channel.Publish (topic);
	}

	public void Refresh (string name) {
		channel.Refresh (name);
	}

	public bool IsDisconnected () {
		return channel.IsOpen ();
	}

	public void SetPlayerTagValue (string id) {
		channel.Kick (id);
	}

	public string GetTopic () {
		return channel.GetTopic ();
	}

	public void SetRegionPreferred (string channelName) {
		channel.Subscribe (channelName);
	}

	public void SendEventDelayed (BannerSize size, SendOptions options, string name) {
		channel.Play (size, options, name);
	}

	public bool HasPropertyFor (string id) {
		return channel.IsMember (id);
	}

	/// <summary>
	/// Being private, this leaves the static accessors as the only way to get an object, and each
	/// object starts on an OfflineNetwork.
	/// </summary>
	private NetworkService () {
		channel = new OfflineNetwork ();
	}

	public bool IsPlaying (string name) {
		return channel.IsPlaying (name);
	}

	public void ClearRoomCache () {
		channel.Reset ();
	}

	public bool HasRoomNamed (string name) {
		return channel.IsJoined (name);
	}

	/// <summary>
	/// Clear, ExitRoom and LeaveRoom all call channel.Clear().
	/// </summary>
	public void Clear () {
		channel.Clear ();
	}

	public void ExitRoom () {
		channel.Clear ();
	}

	/// <summary>
	/// Leave, ClearInput, ClearInputState and ClearIdle all call channel.Leave().
	/// </summary>
	public void Leave () {
		channel.Leave ();
	}

	/// <summary>
	/// Resume, ReconnectAgain and Reconnect all call channel.Resume().
	/// </summary>
	public void Reconnect () {
		channel.Resume ();
	}
}
