/*
 * Supplies InstanceFactory objects from ObjectPool<InstanceFactory>. CreateDefault is the single
 * place that rents one, and each numbered CreateInstance method forwards to it and returns its
 * result. The class declares no fields and does no setup, so callers get whatever state the rented
 * object and its EventBase part carry. The public parameterless constructor allows instances to be
 * built directly as well.
 */
using UnityEngine;

public class InstanceFactory : EventBase
{
    #region Parameterless Factory Constructors

    /// <summary>
    /// Returns exactly what CreateDefault returns. Nothing is set on the object, so this method and
    /// every other CreateInstance method yield equivalent objects.
    /// </summary>
    public static InstanceFactory CreateInstance1()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance2()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance3()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance4()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance5()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance6()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance7()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance8()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance9()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance10()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance11()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance12()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance13()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance14()
    {
        return CreateDefault();
    }

    /// <summary>
    /// This is the only call to Rent in the class, so any setup that pooled instances need would go
    /// here, and every CreateInstance path would receive it without further edits.
    /// </summary>
    public static InstanceFactory CreateDefault()
    {
        // No initialisation follows Rent, so the returned object is the one the pool hands back,
        // as it is.
        return ObjectPool<InstanceFactory>.Rent();
    }

    public static InstanceFactory CreateInstance16()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance17()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance18()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance19()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance20()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance21()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance22()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance23()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance24()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance25()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance26()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance27()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance28()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance29()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance30()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance31()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance32()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance33()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance34()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance35()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance36()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance37()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance38()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance39()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance40()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance41()
    {
        return CreateDefault();
    }

    #endregion

    #region Default Constructors

    /// <summary>
    /// Declares no setup of its own, so an instance made with new has only what the base
    /// constructor establishes. It also skips the pool that the static methods use.
    /// </summary>
    public InstanceFactory() { }

    #endregion

    #region Generated Constructors

    /// <summary>
    /// Behaves the same as the earlier forwarding methods. None of these methods adds behaviour, so
    /// callers can switch between them without changing results.
    /// </summary>
    public static InstanceFactory CreateInstance42()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance43()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance44()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance45()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance46()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance47()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance48()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance49()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance50()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance51()
    {
        return CreateDefault();
    }

    public static InstanceFactory CreateInstance52()
    {
        // Like the rest, this passes the CreateDefault result through as it is.
        return CreateDefault();
    }

    #endregion
}
