/*
 * Wraps one DamageEventOptions value in an EventBase-derived envelope. Every public static From*
 * factory gets an instance from ObjectPool<Envelope2>.Rent(), passes the options to one private
 * Apply* method, and returns the instance. Each Apply* method reaches the content field through
 * either a private SetContent* method or the private Content setter, so every factory ends with
 * content equal to its argument. The public read methods and the Content getter all return that
 * same field unchanged, so any of them can be used in place of another. Nothing here checks for
 * null, so a null options value is stored and later returned as null.
 */
using System.Diagnostics;

public class Envelope2 : EventBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DamageEventOptions content;

    /// <summary>
    /// This is the assignment target for ApplyAssign, which FromApplyAlt, FromApplyThird and
    /// FromApplyFourth use.
    /// </summary>
    private void SetContentApply(DamageEventOptions value)
    {
        content = value;
    }

    public DamageEventOptions ReadContent()
    {
        return content;
    }

    /// <summary>
    /// FromStore, FromStoreAlt, FromStoreSecond and FromStoreThird share this method. It goes
    /// through SetContentStore, the same setter that ApplyCommit and ApplySetDirect use.
    /// </summary>
    private void ApplyStore(DamageEventOptions options)
    {
        SetContentStore(options);
    }

    public static Envelope2 FromOverwrite(DamageEventOptions options)
    {
        // Rent supplies the instance. The next line always assigns content, so any value a rented
        // instance carried is replaced before it is returned.
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyOverwrite(options);
        return envelope;
    }

    public static Envelope2 FromChange(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyChange(options);
        return envelope;
    }

    public static Envelope2 FromInitialize(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyInitialize(options);
        return envelope;
    }

    /// <summary>
    /// This takes the same path as FromOverwrite, FromOverwriteThird and FromOverwriteFourth:
    /// ApplyOverwrite, then SetContentOverwrite.
    /// </summary>
    public static Envelope2 FromOverwriteAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyOverwrite(options);
        return envelope;
    }

    public static Envelope2 FromPut(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyPut(options);
        return envelope;
    }

    private void SetContentUpdate(DamageEventOptions value)
    {
        content = value;
    }

    private void ApplyRefresh(DamageEventOptions options)
    {
        SetContentRefresh(options);
    }

    public static Envelope2 FromStore(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyStore(options);
        return envelope;
    }

    public static Envelope2 FromStoreAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyStore(options);
        return envelope;
    }

    /// <summary>
    /// This goes through ApplyWrite, which calls SetContentInitialize, so the result matches
    /// FromInitialize for the same options.
    /// </summary>
    public static Envelope2 FromWrite(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyWrite(options);
        return envelope;
    }

    public static Envelope2 FromSetDirect(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplySetDirect(options);
        return envelope;
    }

    private void ApplyUpdate(DamageEventOptions options)
    {
        SetContentUpdate(options);
    }

    public static Envelope2 FromChangeAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyChange(options);
        return envelope;
    }

    /// <summary>
    /// An instance made with new keeps the default value of content, because content has no public
    /// setter. Only the From* factories assign it.
    /// </summary>
    public Envelope2()
    {
    }

    public static Envelope2 FromWriteAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyWrite(options);
        return envelope;
    }

    /// <summary>
    /// This returns content directly with no check. On an instance no factory has filled, it yields
    /// the field's default value.
    /// </summary>
    public DamageEventOptions GetContent()
    {
        return content;
    }

    public static Envelope2 FromStoreSecond(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyStore(options);
        return envelope;
    }

    public static Envelope2 FromPutAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyPut(options);
        return envelope;
    }

    public DamageEventOptions FetchContent()
    {
        return content;
    }

    /// <summary>
    /// FromApplyAlt, FromApplyThird and FromApplyFourth differ only in name. Each one ends in
    /// SetContentApply.
    /// </summary>
    public static Envelope2 FromApplyAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyAssign(options);
        return envelope;
    }

    public DamageEventOptions PeekContent()
    {
        return content;
    }

    /// <summary>
    /// The getter gives the same read access as the method readers. The private setter is the route
    /// ApplyProperty uses, so FromContentProperty and FromPropertySetter assign content here rather
    /// than through a SetContent* method.
    /// </summary>
    public DamageEventOptions Content
    {
        get
        {
            return content;
        }
        private set
        {
            content = value;
        }
    }

    private void ApplyOverwrite(DamageEventOptions options)
    {
        SetContentOverwrite(options);
    }

    private void ApplyProperty(DamageEventOptions options)
    {
        Content = options;
    }

    public static Envelope2 FromOverwriteThird(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyOverwrite(options);
        return envelope;
    }

    private void ApplyPut(DamageEventOptions options)
    {
        SetContentPut(options);
    }

    public DamageEventOptions ObtainContent()
    {
        return content;
    }

    private void SetContentChange(DamageEventOptions value)
    {
        content = value;
    }

    /// <summary>
    /// ApplyCommit and ApplySetDirect both delegate to SetContentStore. FromCommit, FromCommitAlt,
    /// FromSetDirect and FromSetDirectAlt therefore give the same result as FromStore.
    /// </summary>
    private void ApplyCommit(DamageEventOptions options)
    {
        SetContentStore(options);
    }

    public DamageEventOptions CurrentContent()
    {
        return content;
    }

    public DamageEventOptions ContentSnapshot()
    {
        return content;
    }

    public static Envelope2 FromSetDirectAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplySetDirect(options);
        return envelope;
    }

    /// <summary>
    /// This writes through SetContentInitialize, the same setter that ApplyInitialize uses.
    /// </summary>
    private void ApplyWrite(DamageEventOptions options)
    {
        SetContentInitialize(options);
    }

    private void SetContentRefresh(DamageEventOptions value)
    {
        content = value;
    }

    private void ApplyChange(DamageEventOptions options)
    {
        SetContentChange(options);
    }

    private void SetContentPut(DamageEventOptions value)
    {
        content = value;
    }

    public DamageEventOptions ContentValue()
    {
        return content;
    }

    public DamageEventOptions RetrieveContent()
    {
        return content;
    }

    private void SetContentInitialize(DamageEventOptions value)
    {
        content = value;
    }

    /// <summary>
    /// This uses ApplyUpdate and SetContentUpdate, and FromUpdateAlt follows the identical path.
    /// </summary>
    public static Envelope2 FromUpdate(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyUpdate(options);
        return envelope;
    }

    public static Envelope2 FromCommit(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyCommit(options);
        return envelope;
    }

    /// <summary>
    /// This returns content as stored, the same value that Content and every other reader give.
    /// </summary>
    public DamageEventOptions ContentOrDefault()
    {
        return content;
    }

    public static Envelope2 FromContentProperty(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyProperty(options);
        return envelope;
    }

    private void ApplyAssign(DamageEventOptions options)
    {
        SetContentApply(options);
    }

    public DamageEventOptions ReadContentRaw()
    {
        return content;
    }

    private void SetContentOverwrite(DamageEventOptions value)
    {
        content = value;
    }

    private void ApplySetDirect(DamageEventOptions options)
    {
        SetContentStore(options);
    }

    private void ApplyInitialize(DamageEventOptions options)
    {
        SetContentInitialize(options);
    }

    private void SetContentStore(DamageEventOptions value)
    {
        content = value;
    }

    public static Envelope2 FromCommitAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyCommit(options);
        return envelope;
    }

    public DamageEventOptions LookupContent()
    {
        return content;
    }

    /// <summary>
    /// This is the only factory that uses ApplyRefresh and SetContentRefresh. Its end state matches
    /// every other factory given the same options.
    /// </summary>
    public static Envelope2 FromRefresh(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyRefresh(options);
        return envelope;
    }

    public DamageEventOptions ContentAccessor()
    {
        return content;
    }

    public static Envelope2 FromApplyThird(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyAssign(options);
        return envelope;
    }

    public static Envelope2 FromApplyFourth(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyAssign(options);
        return envelope;
    }

    public static Envelope2 FromPropertySetter(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyProperty(options);
        return envelope;
    }

    public static Envelope2 FromUpdateAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyUpdate(options);
        return envelope;
    }

    public static Envelope2 FromInitializeAlt(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyInitialize(options);
        return envelope;
    }

    public static Envelope2 FromStoreThird(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyStore(options);
        return envelope;
    }

    public DamageEventOptions ContentReader()
    {
        return content;
    }

    /// <summary>
    /// This is the fourth factory on the ApplyOverwrite path. If that route needs extra steps,
    /// change ApplyOverwrite rather than the factories, so that FromOverwrite, FromOverwriteAlt,
    /// FromOverwriteThird and this one stay consistent.
    /// </summary>
    public static Envelope2 FromOverwriteFourth(DamageEventOptions options)
    {
        Envelope2 envelope = ObjectPool<Envelope2>.Rent();
        envelope.ApplyOverwrite(options);
        return envelope;
    }
}
