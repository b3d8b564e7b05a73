/// <summary>
/// Carries a WeaponData value on an object rented from ObjectPool&lt;WeaponCarrier&gt;. Each of the
/// twenty-nine static factories does the same three steps: rent an instance, write the argument
/// into Weapon, and return the instance. None of them reads Weapon or any other state, and none
/// calls another, so they can be called in any order and any number of times. The only thing they
/// share is the Rent call on the pool type.
/// </summary>
public class WeaponCarrier : EventBase
{
    /// <summary>
    /// Each factory overwrites this field, so the value the caller sees is its own argument,
    /// whatever the rented object held before.
    /// </summary>
    public WeaponData Weapon;

    /// <summary>
    /// Order matters inside the method: Rent must run before the write because the write needs an
    /// object, and the write must run before the return so the caller never sees the field
    /// unwritten by this call.
    /// </summary>
    public static WeaponCarrier WithWeapon01(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        // There is no check on weapon: a null argument is stored as null and the carrier is still
        // returned, so code reading Weapon must handle that case.
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon02(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon03(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon04(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon05(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// Identical to WithWeapon01; picking one numbered factory over another changes nothing in the
    /// result.
    /// </summary>
    public static WeaponCarrier WithWeapon06(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon07(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon08(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon09(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon10(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// This class keeps no record of the carrier it returns, so handing it back to the pool is left
    /// to whoever received it.
    /// </summary>
    public static WeaponCarrier WithWeapon11(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon12(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon13(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon14(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon15(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon16(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon17(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// Because the weapon is written after Rent, a failure in Rent means no field is written, and
    /// the exception reaches the caller with nothing here catching it.
    /// </summary>
    public static WeaponCarrier WithWeapon18(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon19(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon20(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon21(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon22(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon23(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon24(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon25(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon26(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon27(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    public static WeaponCarrier WithWeapon28(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
    /// <summary>
    /// Last of the twenty-nine; any change to how carriers are built has to be repeated in each
    /// numbered method, since they share no helper.
    /// </summary>
    public static WeaponCarrier WithWeapon29(WeaponData weapon)
    {
        var returnModel = ObjectPool<WeaponCarrier>.Rent();
        returnModel.Weapon = weapon;
        return returnModel;
    }
}
