/*
 * Holds the data AppMetrica needs to start tracking a preloaded app, and supplies a reporter whose
 * every member does nothing. The struct keeps a tracking id and a string-to-string dictionary
 * behind properties with private setters, and the many Fetch methods each hand back one of those
 * two backing fields unchanged. NoOpMetricaReporter fills in MetricaBase with empty bodies and
 * fixed return values, so code can hold and call a reporter without anything being recorded or
 * sent.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Class with information for AppMetrica to start tracking.
/// 
/// This class is serializable.
/// </summary>
/// 
[Serializable]
public struct YandexAppMetricaPreloadInfo
{

	/// <summary>
	/// Returns the backing field directly, so on a default-constructed struct it is null.
	/// </summary>
	public string TrackingId { 
            get{
				return trackingId;
			} private set {
				trackingId = value;
			}
		}

		/// <summary>
		/// The same dictionary instance is handed out here and by each FetchAdditionalInfo method,
		/// so entries a caller adds are seen through all of them, and copies of the struct share
		/// that reference.
		/// </summary>
		public Dictionary<string, string> AdditionalInfo{ 
				get { return additionalInfo; }

				private set {
					additionalInfo = value;
				}
			}

	/// <summary>
	/// Hides the backing field from the debugger's variable view, leaving only the property
	/// visible.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private String trackingId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private Dictionary<string, string> additionalInfo;

	// Constructor
	// Create preload info with specified tracking id.
	// Argument TrackingId is a string with AppMetrica API key that is used for tracking this application.
    public YandexAppMetricaPreloadInfo(string TrackingId) : this() {
		// The : this() call zero-fills both fields before these property setters run.
		this.TrackingId = TrackingId;
		// Starts with an empty dictionary rather than null, unlike
		// default(YandexAppMetricaPreloadInfo), whose dictionary is null.
		this.AdditionalInfo = new Dictionary<string, string>(); 
	}

	/// <summary>
	/// Returns trackingId exactly as TrackingId does; each numbered FetchTrackingId variant below
	/// reads the same field.
	/// </summary>
	public string FetchTrackingId1() {
		return trackingId;
	}

	/// <summary>
	/// Returns the same dictionary reference as AdditionalInfo, as each numbered
	/// FetchAdditionalInfo variant does.
	/// </summary>
	public Dictionary<string, string> FetchAdditionalInfo1() {
		return additionalInfo;
	}

	public string FetchTrackingId2() {
		return trackingId;
	}

	public string FetchTrackingId3() {
		return trackingId;
	}

	public string FetchTrackingId4() {
		return trackingId;
	}

	public Dictionary<string, string> FetchAdditionalInfo2() {
		return additionalInfo;
	}

	public Dictionary<string, string> FetchAdditionalInfo3() {
		return additionalInfo;
	}

	public string FetchTrackingId5() {
		return trackingId;
	}

	public Dictionary<string, string> FetchAdditionalInfo4() {
		return additionalInfo;
	}

	public Dictionary<string, string> FetchAdditionalInfo5() {
		return additionalInfo;
	}

	public Dictionary<string, string> FetchAdditionalInfo6() {
		return additionalInfo;
	}

	public Dictionary<string, string> FetchAdditionalInfo7() {
		return additionalInfo;
	}

	public string FetchTrackingId6() {
		return trackingId;
	}

	public Dictionary<string, string> FetchAdditionalInfo8() {
		return additionalInfo;
	}

	public Dictionary<string, string> FetchAdditionalInfo9() {
		return additionalInfo;
	}

	public Dictionary<string, string> FetchAdditionalInfo10() {
		return additionalInfo;
	}

	public string FetchTrackingId7() {
		return trackingId;
	}

	public string FetchTrackingId8() {
		return trackingId;
	}

	public Dictionary<string, string> FetchAdditionalInfo11() {
		return additionalInfo;
	}

	public string FetchTrackingId9() {
		return trackingId;
	}

	public string FetchTrackingId10() {
		return trackingId;
	}

	public string FetchTrackingId11() {
		return trackingId;
	}

	public string FetchTrackingId12() {
		return trackingId;
	}
}
/**
 * Default implementation of the metrica reporter.
 * Every method of this implementation does nothing.
 */
public class NoOpMetricaReporter : MetricaBase
{

    /// <summary>
    /// Declared virtual rather than override, so it and the other virtual members are new to this
    /// class and a subclass may give them behaviour, while the override members fill in
    /// MetricaBase.
    /// </summary>
    public virtual void ReportEvent(string eventName, string eventValue) {
	}

	/// <summary>
	/// Reports a queue limit of 0.
	/// </summary>
	public override int QueueLimit {
	    get {
	        return 0;
		}
	}

	public override void SetCustomKey (string key, string value){
	}

	public override void Flush () {
	}

	public NoOpMetricaReporter (){}

	public virtual void ResumeSession () {
	}

	public virtual void SetUserId (string userId) {
	}

	public override void SetLocationTracking (bool enabled) {
	}

	public override void Resume () {
	}

    /// <summary>
    /// No key is held, so callers receive null rather than a key string.
    /// </summary>
    public override string ApiKey {
   	get{
    	return null;
    	}
    }

    public virtual void ReportEventWithParams(string eventName, System.Collections.Generic.Dictionary<string, object> parameters) {
	}

	public virtual void SetStatisticsSending(bool enabled) {
	}

	public virtual void SetReferrer(string referrer) {
	}

	public virtual void SetInstallReferrer(string referrer) {
	}

	public virtual void SetAppVersion (string version) {
	}
	
	public override void SetAppEnvironment(string environment) {
	}

	public override void SetAppEnvironmentValue (string key, string value) {
	}

	/// <summary>
	/// Reads false; the setter discards its value, so setting true does not change what is read
	/// back.
	/// </summary>
	public override bool CollectLocation {
		get {
			return false;
		}

		set {
			// ignore setter
		}
	}

	public override void Activate () {
	}

	public virtual void Deactivate () {
	}

	/// <summary>
	/// The config is accepted and ignored, so no setting in it takes effect.
	/// </summary>
	public override void ApplyConfig(YandexAppMetricaConfig config) {
	}

	public override void SetDeviceId(string deviceId) {
	}

	public override void SetLocation(YandexAppMetricaConfig.Coordinates coordinates) {
	}

	public override void SetCrashReporting (bool enabled) {
	}

	public virtual void SetManualLocation (YandexAppMetricaConfig.Coordinates coordinates) {
	}
	
	public override void SetSessionTimeout (uint seconds) {
	}

	public override void SetUserProfileId (string profileId) {
	}

	/// <summary>
	/// Neither the device id nor the parameters are stored.
	/// </summary>
	public override void SetDeviceIdWithParams(string deviceId, System.Collections.Generic.Dictionary<string, object> parameters) {
	}
}
