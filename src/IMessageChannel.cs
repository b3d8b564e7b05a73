/*
 * Contract for a channel-based messaging service. Callers connect, subscribe by name, publish and
 * send messages, and moderate with join, leave, kick and ban. It also covers mute, volume,
 * visibility and enabled switches, a topic, and a Play, Stop, Pause and Resume group that takes a
 * BannerSize and Photon SendOptions. Join, Kick, Close, Refresh, Unsubscribe and Play each come in
 * a pair, with and without a channel argument.
 */
using ExitGames.Client.Photon;
using System.Collections.Generic;
using UnityEngine;

public interface IMessageChannel
{
    void Connect();
    void SetMuted(bool muted);
    void SetVolume(int value);
    void SendMessage(string text);
    void SetTopic(string topic);
    string GetTopic();
    void Clear();
    void SetVisible(bool visible);
    bool IsSubscribed(string name);
    void SetEnabled(bool enabled);
    void Subscribe(string name);
    void Publish(string message);
    void Publish(string message, params string[] args);
    void PublishAll(string message, params string[] args);
    void Unsubscribe();
    void Unsubscribe(string channel);
    bool IsConnected();
    bool IsJoined(string channel);
    LabeledEntry GetChannel(string key);
    /// <summary>
    /// Settings arrive as string key and value pairs.
    /// </summary>
    void Configure(System.Collections.Generic.Dictionary<string, string> settings);
    void Reset();
    void Join(string user);
    void Join(string user, string channel);
    bool IsMember(string user);
    void Leave();
    void Close();
    void Close(string channel);
    bool IsOpen();
    bool IsBlocked(string channel);
    void Ban(string user);
    void Kick(string user);
    void Kick(string user, string channel);
    bool IsBanned(string user);
    void Refresh();
    void Refresh(string channel);
    bool IsReady();
    void Start();
    void Play(BannerSize size, SendOptions options);
    void Play(BannerSize size, SendOptions options, string channel);
    void Stop();
    void Pause();
    void Resume();
    bool IsPlaying(string channel);
    void Notify(ParameterBuilder parameters);
}
