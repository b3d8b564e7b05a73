/// <summary>
/// Hands out DefaultInstances objects obtained from ObjectPool&lt;DefaultInstances&gt;.Rent through
/// thirty-six static factories. Each factory does the same single step and sets no field. Because
/// none of them touches any state, whatever values the rented object carries come from Rent and
/// from the EventBase side of the type, not from this class. The factories share no state with each
/// other; the only thing they have in common is the Rent call, so callers may use any of them
/// interchangeably. Handing an object back to the pool is left to code outside this class.
/// </summary>
public class DefaultInstances : EventBase
{

    /// <summary>
    /// Takes the instance straight from Rent with no setup step, so the caller receives it exactly
    /// as Rent supplied it; any field values it needs must be set after this call returns.
    /// </summary>
    public static DefaultInstances NewInstance01()
    {
        // Rent is the only source of the object here; this method calls no constructor and runs no
        // initialisation of its own on the result.
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance02()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance03()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance04()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance05()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance06()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance07()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance08()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance09()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    /// <summary>
    /// Does the same single Rent call as NewInstance01. Changing how instances are obtained means
    /// changing all thirty-six methods, since none of them delegates to another.
    /// </summary>
    public static DefaultInstances NewInstance10()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance11()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance12()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance13()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance14()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance15()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance16()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance17()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance18()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance19()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    /// <summary>
    /// Returns the rented object without recording it anywhere, so this class keeps no list of the
    /// instances it has handed out.
    /// </summary>
    public static DefaultInstances NewInstance20()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance21()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance22()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance23()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance24()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance25()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance26()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance27()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance28()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance29()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    /// <summary>
    /// Takes no argument, so this class cannot tell two results of this call apart; any difference
    /// between them comes from what Rent returns.
    /// </summary>
    public static DefaultInstances NewInstance30()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance31()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance32()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance33()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance34()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    public static DefaultInstances NewInstance35()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
    /// <summary>
    /// Last of the thirty-six factories; like the others it has no step of its own that can throw,
    /// so any exception a caller sees here comes from Rent.
    /// </summary>
    public static DefaultInstances NewInstance36()
    {
        var returnModel = ObjectPool<DefaultInstances>.Rent();
        return returnModel;
    }
}
