/*
 * Wraps a single ParticleState in a pooled event object derived from EventBase. Every static From*
 * factory takes an instance from ObjectPool<Envelope>.Rent(), passes the state to one protected
 * Handle* method and returns that instance. Every Handle* method only assigns Body, so whichever
 * factory is used, the result carries exactly the state it was given. All the Read* methods return
 * that same field and are interchangeable. Body's setter is private, so other code sets the state
 * only through the factories or a subclass calling a Handle* method.
 */
using System.Diagnostics;
using UnityEngine;

public class Envelope : EventBase {
	/// <summary>
	/// The attribute hides this field from debugger variable windows, so the state shows up once,
	/// through the Body property, instead of twice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ParticleState body;

	/// <summary>
	/// The instance comes from the pool, not from new, so callers get whatever Rent() hands back
	/// with its body overwritten by state. For example, FromHeader(s).ReadHeader() returns s.
	/// </summary>
	public static Envelope FromHeader(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleLoad(state);
		return envelope;
	}

	public static Envelope FromCached(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleSave(state);
		return envelope;
	}

	/// <summary>
	/// Like every other Handle* method, this goes through the private Body setter with no check, so
	/// a null state is stored as null and later Read* calls return null.
	/// </summary>
	protected void HandleInitial(ParticleState state) {
		Body = state;
	}

	/// <summary>
	/// Returns the field directly, with the same result as Body and every other Read* method.
	/// </summary>
	public ParticleState ReadHeader() {
		return this.body;
	}

	public ParticleState ReadCached() {
		return body;
	}

	public ParticleState ReadQuery() {
		return this.body;
	}

	public ParticleState ReadSession() {
		return this.body;
	}

	protected void HandleRefresh(ParticleState state) {
		Body = state;
	}

	public static Envelope FromQuery(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleMerge(state);
		return envelope;
	}

	protected void HandleReset(ParticleState state) {
		Body = state;
	}

	/// <summary>
	/// The public read path for the wrapped state, backed by the body field.
	/// </summary>
	public ParticleState Body {
		get {
			return body;
		}
		// Private, so only this class can assign it; subclasses and the factories go through the
		// protected Handle* methods.
		private set {
			body = value;
		}
	}

	/// <summary>
	/// Uses HandleFlush, but as with all the factories, the chosen Handle* method makes no
	/// difference to the result.
	/// </summary>
	public static Envelope FromSession(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleFlush(state);
		return envelope;
	}

	public ParticleState ReadRoute() {
		return this.body;
	}

	protected void HandleCommit(ParticleState state) {
		Body = state;
	}

	protected void HandleInsert(ParticleState state) {
		Body = state;
	}

	protected void HandleRemove(ParticleState state) {
		Body = state;
	}

	protected void HandleVerify(ParticleState state) {
		Body = state;
	}

	protected void HandleRestore(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadCookie() {
		return body;
	}

	protected void HandleClear(ParticleState state) {
		Body = state;
	}

	/// <summary>
	/// FromRoute routes through HandleUpdate; the stored value is still just state.
	/// </summary>
	public static Envelope FromRoute(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleUpdate(state);
		return envelope;
	}

	public ParticleState ReadForm() {
		return this.body;
	}

	public ParticleState ReadState() {
		return this.body;
	}

	public ParticleState ReadToken() {
		return this.body;
	}

	protected void HandleExport(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadUser() {
		return body;
	}

	/// <summary>
	/// FromCookie and FromTarget both call HandleCapture, so the two factories behave identically.
	/// </summary>
	public static Envelope FromCookie(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleCapture(state);
		return envelope;
	}

	protected void HandleImport(ParticleState state) {
		Body = state;
	}

	protected void HandleUpdate(ParticleState state) {
		Body = state;
	}

	protected void HandleEncode(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadHost() {
		return body;
	}

	protected void HandleDecode(ParticleState state) {
		Body = state;
	}

	/// <summary>
	/// Goes through HandleBind; afterwards ReadForm, ReadKey and Body all return the same state.
	/// </summary>
	public static Envelope FromForm(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleBind(state);
		return envelope;
	}

	protected void HandleLoad(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadLocale() {
		return body;
	}

	protected void HandleSave(ParticleState state) {
		Body = state;
	}

	public static Envelope FromState(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleRefresh(state);
		return envelope;
	}

	public static Envelope FromToken(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleCommit(state);
		return envelope;
	}

	protected void HandleSync(ParticleState state) {
		Body = state;
	}

	protected void HandleMerge(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadPath() {
		return this.body;
	}

	public ParticleState ReadHeaders() {
		return body;
	}

	protected void HandleFlush(ParticleState state) {
		Body = state;
	}

	protected void HandleCapture(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadQueue() {
		return this.body;
	}

	protected void HandleAttach(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadMeta() {
		return body;
	}

	public ParticleState ReadStatus() {
		return this.body;
	}

	public static Envelope FromUser(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleDecode(state);
		return envelope;
	}

	protected void HandleDetach(ParticleState state) {
		Body = state;
	}

	protected void HandleWrite(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadOwner() {
		return this.body;
	}

	public static Envelope FromHost(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleInsert(state);
		return envelope;
	}

	public ParticleState ReadSource() {
		return this.body;
	}

	protected void HandleRead(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadTarget() {
		return this.body;
	}

	public ParticleState ReadRegion() {
		return this.body;
	}

	/// <summary>
	/// A public parameterless constructor exists alongside the pooled factories; an instance built
	/// with it has body left at its default until a Handle* method runs.
	/// </summary>
	public Envelope() {
	}

	public ParticleState ReadLabel() {
		return body;
	}

	protected void HandleStore(ParticleState state) {
		Body = state;
	}

	public ParticleState ReadScope() {
		return this.body;
	}

	public ParticleState ReadGroup() {
		return body;
	}

	protected void HandleLock(ParticleState state) {
		Body = state;
	}

	/// <summary>
	/// Same path as FromCookie: rent, HandleCapture, return.
	/// </summary>
	public static Envelope FromTarget(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleCapture(state);
		return envelope;
	}

	public static Envelope FromLocale(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleStore(state);
		return envelope;
	}

	protected void HandleUnlock(ParticleState state) {
		Body = state;
	}

	public static Envelope FromPath(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleAssign(state);
		return envelope;
	}

	/// <summary>
	/// Same path as FromQuery, since both call HandleMerge.
	/// </summary>
	public static Envelope FromHeaders(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleMerge(state);
		return envelope;
	}

	public static Envelope FromQueue(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleClear(state);
		return envelope;
	}

	public ParticleState ReadFilter() {
		return body;
	}

	public static Envelope FromMeta(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleRestore(state);
		return envelope;
	}

	public ParticleState ReadOrigin() {
		return this.body;
	}

	public ParticleState ReadRole() {
		return body;
	}

	protected void HandleAssign(ParticleState state) {
		Body = state;
	}

	/// <summary>
	/// Same path as FromHost, since both call HandleInsert.
	/// </summary>
	public static Envelope FromStatus(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleInsert(state);
		return envelope;
	}

	/// <summary>
	/// The only factory that calls HandleInitial; the effect is the same assignment as in all the
	/// others.
	/// </summary>
	public static Envelope FromOwner(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleInitial(state);
		return envelope;
	}

	protected void HandleAppend(ParticleState state) {
		Body = state;
	}

	protected void HandlePrepend(ParticleState state) {
		Body = state;
	}

	protected void HandleReplace(ParticleState state) {
		Body = state;
	}

	protected void HandleBind(ParticleState state) {
		Body = state;
	}

	protected void HandleResolve(ParticleState state) {
		Body = state;
	}

	public static Envelope FromSource(ParticleState state) {
		Envelope envelope = ObjectPool<Envelope>.Rent();
		envelope.HandleLock(state);
		return envelope;
	}

	/// <summary>
	/// Returns the wrapped state, like the other Read* methods.
	/// </summary>
	public ParticleState ReadKey() {
		return body;
	}
}
