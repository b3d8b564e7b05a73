/// <summary>
/// Produces ObjectFactory objects through ObjectPool&lt;ObjectFactory&gt;: CreateDefault rents one,
/// and every CreateItem method calls CreateDefault and returns its result untouched. The class
/// declares no fields or setup of its own, so all those methods yield equivalent objects.
/// </summary>
public class ObjectFactory : EventBase
{
    #region Parameterless Factory Constructors

    public static ObjectFactory CreateItem1()
    {
        return CreateDefault();
    }

    /// <summary>
    /// Public, so instances can also be made with new, which bypasses the pool that the static
    /// methods use.
    /// </summary>
    public ObjectFactory() { }

    public static ObjectFactory CreateItem2()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem3()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem4()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem5()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem6()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem7()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem8()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem9()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem10()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem11()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem12()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem13()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem14()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem15()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem16()
    {
        return CreateDefault();
    }

    /// <summary>
    /// This is the sole call to Rent in the class, so setup that pooled instances need belongs
    /// here, where every CreateItem path would receive it.
    /// </summary>
    public static ObjectFactory CreateDefault()
    {
        return ObjectPool<ObjectFactory>.Rent();
    }

    public static ObjectFactory CreateItem18()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem19()
    {
        return CreateDefault();
    }

    public static ObjectFactory CreateItem20()
    {
        return CreateDefault();
    }

    #endregion
}
