/// <summary>
/// Records a move from one RoundPhase to the next. Each static factory rents a BindingPair from
/// ObjectPool&lt;BindingPair&gt;, stores the phase held in PlayerPrefsStore.CurrentRoundPhase as
/// the first phase and the argument as the second, then makes the argument the new current phase.
/// The shared setting is read before it is overwritten, so successive factory calls form a chain:
/// each pair's second phase is the next pair's first. Every private initializer writes validator
/// into firstPhase and covernote into secondPhase, whichever setters it goes through. Every
/// ReadFirst and ReadSecond method, like the First and Second properties, just returns one of the
/// two fields.
/// </summary>
public class BindingPair : EventBase
{
    /// <summary>
    /// Holds the phase that was current just before the factory call. Only private members of this
    /// class write it, so callers cannot change it after creation.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private RoundPhase firstPhase;

    /// <summary>
    /// Holds the phase passed to the factory, which also becomes
    /// PlayerPrefsStore.CurrentRoundPhase. Right after creation it matches the shared setting,
    /// until another factory call moves the setting on.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private RoundPhase secondPhase;

    /// <summary>
    /// Each call advances the shared setting, so calls chain. For example, with CurrentRoundPhase at A,
    /// calling with B yields (A, B) and leaves B active. A following call with C then yields (B,
    /// C).
    /// </summary>
    public static BindingPair CreateBindingValue(RoundPhase covernote)
    {
        // Rent supplies the instance, and the initializer on the next line overwrites both phase
        // fields. The result therefore does not depend on what the rented object held in them
        // before.
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        // The shared setting must be read here, before the next line replaces it. If the two lines
        // were swapped, both fields would equal covernote and the recorded transition would be
        // lost.
        binding.InitializeValue(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        // Advancing the setting is what links consecutive pairs. If covernote already equals the
        // current phase, say C and C, the pair is (C, C) and the setting stays at C.
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    /// <summary>
    /// Returns firstPhase as stored, the same value that First and every other ReadFirst method
    /// return.
    /// </summary>
    public RoundPhase ReadFirstValue()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstCached()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstOrDefault()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstCurrent()
    {
        return firstPhase;
    }

    /// <summary>
    /// Returns secondPhase as stored, which is the argument that was passed to the factory.
    /// </summary>
    public RoundPhase ReadSecondValue()
    {
        return secondPhase;
    }

    private void SetFirstMerged(RoundPhase value)
    {
        firstPhase = value;
    }

    public RoundPhase ReadSecondCached()
    {
        return secondPhase;
    }

    public RoundPhase ReadSecondOrDefault()
    {
        return secondPhase;
    }

    public RoundPhase ReadSecondCurrent()
    {
        return secondPhase;
    }

    /// <summary>
    /// Writes validator to firstPhase and covernote to secondPhase through the Merged setters. The
    /// pair holds both values only once both calls have run.
    /// </summary>
    private void InitializeMerged(RoundPhase validator, RoundPhase covernote)
    {
        SetFirstMerged(validator);
        SetSecondMerged(covernote);
    }

    /// <summary>
    /// Combines SetFirstPaired with SetSecondShared. The effect matches the other initializers: the
    /// first field comes from validator and the second from covernote.
    /// </summary>
    private void InitializePaired(RoundPhase validator, RoundPhase covernote)
    {
        SetFirstPaired(validator);
        SetSecondShared(covernote);
    }

    /// <summary>
    /// Used by CreateBindingWithSource, CreateBindingFromValue and CreateBindingChained. Argument
    /// order matters, because swapping validator and covernote would reverse the recorded
    /// transition.
    /// </summary>
    private void InitializeShared(RoundPhase validator, RoundPhase covernote)
    {
        SetFirstShared(validator);
        SetSecondShared(covernote);
    }

    public RoundPhase ReadFirstSnapshot()
    {
        return firstPhase;
    }

    /// <summary>
    /// Follows the same rent, read, then advance sequence as CreateBindingValue. Only the
    /// initializer it calls differs, and that initializer stores the same two values.
    /// </summary>
    public static BindingPair CreateBindingWithSource(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeShared(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    public static BindingPair CreateBindingFromValue(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeShared(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    public RoundPhase ReadFirstPending()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstLatest()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstStored()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstBuffered()
    {
        return firstPhase;
    }

    public RoundPhase ReadSecondSnapshot()
    {
        return secondPhase;
    }

    public BindingPair()
    {
    }

    public RoundPhase ReadFirstRaw()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstEntry()
    {
        return firstPhase;
    }

    public RoundPhase ReadSecondPending()
    {
        return secondPhase;
    }

    public RoundPhase ReadSecondLatest()
    {
        return secondPhase;
    }

    public RoundPhase ReadSecondStored()
    {
        return secondPhase;
    }

    public RoundPhase ReadSecondBuffered()
    {
        return secondPhase;
    }

    private void SetFirstPaired(RoundPhase value)
    {
        firstPhase = value;
    }

    /// <summary>
    /// The private setter is used by InitializeDirect, so outside the class First can only be read.
    /// </summary>
    public RoundPhase First
    {
        get
        {
            return firstPhase;
        }
        private set
        {
            firstPhase = value;
        }
    }

    public RoundPhase ReadSecondRaw()
    {
        return secondPhase;
    }

    private void SetSecondShared(RoundPhase value)
    {
        secondPhase = value;
    }

    /// <summary>
    /// Uses InitializeDirect, which assigns through the First and Second properties rather than
    /// through the private setter methods.
    /// </summary>
    public static BindingPair CreateBindingCopy(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeDirect(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    public static BindingPair CreateBindingPaired(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializePaired(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    private void SetSecondValue(RoundPhase value)
    {
        secondPhase = value;
    }

    private void InitializeDirect(RoundPhase validator, RoundPhase covernote)
    {
        First = validator;
        Second = covernote;
    }

    public static BindingPair CreateBindingChained(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeShared(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    public RoundPhase ReadSecondEntry()
    {
        return secondPhase;
    }

    public RoundPhase ReadSecondHeld()
    {
        return secondPhase;
    }

    private void InitializeDeferred(RoundPhase validator, RoundPhase covernote)
    {
        SetFirstDeferred(validator);
        SetSecondDeferred(covernote);
    }

    public static BindingPair CreateBindingMerged(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeMerged(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    private void SetFirstShared(RoundPhase value)
    {
        firstPhase = value;
    }

    public RoundPhase Second
    {
        get
        {
            return secondPhase;
        }
        private set
        {
            secondPhase = value;
        }
    }

    public static BindingPair CreateBindingLinked(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeValue(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    /// <summary>
    /// Combines SetFirstValue with SetSecondDefault. Neither setter reads the other field, so the
    /// order of the two writes has no effect on the result.
    /// </summary>
    private void InitializeDefault(RoundPhase validator, RoundPhase covernote)
    {
        SetFirstValue(validator);
        SetSecondDefault(covernote);
    }

    private void SetSecondDefault(RoundPhase value)
    {
        secondPhase = value;
    }

    private void SetSecondMerged(RoundPhase value)
    {
        secondPhase = value;
    }

    /// <summary>
    /// Both fields are assigned inside this call, before the shared setting advances, so nothing is
    /// left to be filled in later.
    /// </summary>
    public static BindingPair CreateBindingDeferred(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeDeferred(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    private void SetFirstValue(RoundPhase value)
    {
        firstPhase = value;
    }

    public RoundPhase ReadFirstHeld()
    {
        return firstPhase;
    }

    public RoundPhase ReadFirstSource()
    {
        return firstPhase;
    }

    private void InitializeValue(RoundPhase validator, RoundPhase covernote)
    {
        SetFirstValue(validator);
        SetSecondValue(covernote);
    }

    private void SetFirstDeferred(RoundPhase value)
    {
        firstPhase = value;
    }

    public RoundPhase ReadFirstPrimary()
    {
        return firstPhase;
    }

    public static BindingPair CreateBindingIndexed(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeDirect(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }

    private void SetSecondDeferred(RoundPhase value)
    {
        secondPhase = value;
    }

    public RoundPhase ReadSecondSource()
    {
        return secondPhase;
    }

    /// <summary>
    /// Like each factory above, it returns the instance only after the shared setting has already
    /// moved to covernote.
    /// </summary>
    public static BindingPair CreateBindingDefault(RoundPhase covernote)
    {
        BindingPair binding = ObjectPool<BindingPair>.Rent();
        binding.InitializeDefault(validator: PlayerPrefsStore.CurrentRoundPhase, covernote: covernote);
        PlayerPrefsStore.CurrentRoundPhase = covernote;
        return binding;
    }
}
