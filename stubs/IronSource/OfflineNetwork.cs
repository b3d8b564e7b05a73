// Stand-in for the ad-mediation SDK's agent for a platform without ads: nothing is ever loaded or
// shown; a load or show logs its failure and reports it to IronSourceEvents as the SDK does, and a
// query answers false or null.
using System.Collections.Generic;
using UnityEngine;

public class OfflineNetwork : IMessageChannel
{
    public void Publish(string message, params string[] args) => Debug.Log("Ads: unsupported platform, " + message + " not initialized");
    public void Leave() => Fail(IronSourceEvents.onInterstitialAdLoadFailed, "interstitial load", new CodedMessage(509, "No fill"));
    public void Close(string channel) => Fail(IronSourceEvents.onInterstitialAdShowFailed, channel + " show", new CodedMessage(509, "No ads to show"));

    static void Fail(System.Action<CodedMessage> report, string what, CodedMessage error)
    {
        Debug.Log("Ads: " + what + " failed, " + error);
        // The failure event fires at once, inside the load or show call and before it returns, not
        // later through a native callback as in the SDK.
        report(error);
    }

    public bool IsOpen() => false;
    public bool IsBlocked(string channel) => false;
    public bool IsSubscribed(string name) => false;
    public bool IsConnected() => false;
    public bool IsJoined(string channel) => false;
    public bool IsMember(string user) => false;
    public bool IsBanned(string user) => false;
    public bool IsReady() => false;
    public bool IsPlaying(string channel) => false;
    public string GetTopic() => null;
    public LabeledEntry GetChannel(string key) => null;
    public void Connect() { }
    public void SetMuted(bool muted) { }
    public void SetVolume(int value) { }
    public void SendMessage(string text) { }
    public void SetTopic(string topic) { }
    public void Clear() { }
    public void SetVisible(bool visible) { }
    public void SetEnabled(bool enabled) { }
    public void Subscribe(string name) { }
    public void Publish(string message) { }
    public void PublishAll(string message, params string[] args) { }
    public void Unsubscribe() { }
    public void Unsubscribe(string channel) { }
    public void Configure(Dictionary<string, string> settings) { }
    public void Reset() { }
    public void Join(string user) { }
    public void Join(string user, string channel) { }
    public void Close() { }
    public void Ban(string user) { }
    public void Kick(string user) { }
    public void Kick(string user, string channel) { }
    public void Refresh() { }
    public void Refresh(string channel) { }
    public void Start() { }
    public void Play(BannerSize size, SendOptions options) { }
    public void Play(BannerSize size, SendOptions options, string channel) { }
    public void Stop() { }
    public void Pause() { }
    public void Resume() { }
    public void Notify(ParameterBuilder parameters) { }
}
