/// <summary>
/// Pairs a WeaponData value with an object rented from ObjectPool&lt;WeaponWrapper&gt;. Thirty-five
/// static factories each rent an instance, store the given weapon in Weapon and return it, with no
/// other step, so any one of them gives the same result for the same argument. The type has the
/// same shape as WeaponCarrier, an EventBase subclass with one public WeaponData field. The two are
/// still separate classes, so a WeaponWrapper cannot be passed where a WeaponCarrier is expected.
/// </summary>
public class WeaponWrapper : EventBase
{

    /// <summary>
    /// This public field has no guard: every factory writes it, and any other code holding the
    /// wrapper can overwrite it afterwards, so it holds the factory argument only until someone
    /// changes it.
    /// </summary>
    public WeaponData Weapon;

    /// <summary>
    /// The wrapper is ready to use on return because the steps run in order: rent first, then write
    /// Weapon, then hand the object back.
    /// </summary>
    public static WeaponWrapper WrapWeapon01(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        // The weapon is stored as given; if it is null, the wrapper is returned with Weapon null
        // rather than an exception being thrown.
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon02(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon03(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon04(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon05(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon06(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// Runs the same three steps as WrapWeapon01; nothing in the method reads the numbered suffix,
    /// so it has no effect on the result.
    /// </summary>
    public static WeaponWrapper WrapWeapon07(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon08(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon09(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon10(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon11(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon12(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// Nothing here stops the same weapon from being stored in several wrappers at once; each call
    /// stores the argument on whichever object Rent returns.
    /// </summary>
    public static WeaponWrapper WrapWeapon13(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon14(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon15(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon16(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon17(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon18(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// A failure inside Rent propagates straight out, because nothing here catches it, and Weapon
    /// is then never written.
    /// </summary>
    public static WeaponWrapper WrapWeapon19(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon20(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon21(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon22(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon23(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon24(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon25(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// This class keeps no record of the wrappers it hands out, so returning one to the pool, if
    /// that is wanted, falls to whoever received it.
    /// </summary>
    public static WeaponWrapper WrapWeapon26(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon27(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon28(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon29(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon30(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon31(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// Changing what a wrapper holds, for example adding a field, means editing each of the
    /// thirty-five factories, since they share no common helper.
    /// </summary>
    public static WeaponWrapper WrapWeapon32(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon33(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponWrapper WrapWeapon34(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// Last factory. If Rent returned null, the write to Weapon would throw a
    /// NullReferenceException before the return, so this method never hands back null.
    /// </summary>
    public static WeaponWrapper WrapWeapon35(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponWrapper>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
}
