/// <summary>
/// Wraps an AmmoMagazine in an object rented from ObjectPool&lt;SourceHolder&gt;: each of the
/// twelve static factories rents an instance, writes the given magazine into Source and returns it,
/// and all twelve do exactly this.
/// </summary>
public class SourceHolder : EventBase
{

    /// <summary>
    /// Every factory sets this after Rent returns, so the caller gets the magazine it passed in,
    /// replacing whatever Source held on the rented object. It is public and writable, so later
    /// code can still change it.
    /// </summary>
    public AmmoMagazine Source;

    public static SourceHolder WithSource01(AmmoMagazine magazine)
    {
        // Rent comes first so there is an object to write into. The argument is stored as given
        // with no validity check, so if a null magazine is passed, Source ends up null.
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource02(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource03(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource04(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource05(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource06(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource07(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource08(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource09(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource10(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    public static SourceHolder WithSource11(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
    /// <summary>
    /// Last of the twelve; the assignment happens before the return, so this method never hands out
    /// a holder whose Source it has not written.
    /// </summary>
    public static SourceHolder WithSource12(AmmoMagazine magazine)
    {
        var returnModel = ObjectPool<SourceHolder>.Rent();
        returnModel.Source = magazine;
        return returnModel;
    }
}
