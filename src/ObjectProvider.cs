/// <summary>
/// Hands out ObjectProvider instances. Every static Provide method only returns
/// ObjectPool&lt;ObjectProvider&gt;.Rent(), so the methods behave alike, and whether a caller gets
/// a new or earlier object is up to the pool, not the method chosen. The class adds no fields of
/// its own.
/// </summary>
public class ObjectProvider : EventBase
{
    public static ObjectProvider ProvideDefault()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideCached()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideShared()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvidePooled()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    /// <summary>
    /// Returns the pool's result just as ProvideCached does, so the name does not force a new
    /// instance.
    /// </summary>
    public static ObjectProvider ProvideFresh()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideLazy()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideScoped()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideTransient()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    /// <summary>
    /// Being public and parameterless, it lets callers create an instance with new and bypass the
    /// Provide methods.
    /// </summary>
    public ObjectProvider()
    {
    }

    /// <summary>
    /// Each call goes to Rent again and nothing here keeps an instance, so repeated calls are not
    /// bound to return the same object.
    /// </summary>
    public static ObjectProvider ProvideSingleton()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideCloned()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideSeeded()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideWrapped()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideNamed()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideIndexed()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideTagged()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideBacked()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideMapped()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }

    public static ObjectProvider ProvideHandled()
    {
        return ObjectPool<ObjectProvider>.Rent();
    }
}
