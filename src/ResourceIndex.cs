/// <summary>
/// Offers static Find methods that search nothing, despite their lookup-style names. Each takes no
/// arguments and returns the result of ObjectPool&lt;ResourceIndex&gt;.Rent() without touching it.
/// No key, filter or category reaches the pool, so FindFont and FindRole obtain their instances in
/// exactly the same way. The class declares no fields of its own, so a ResourceIndex has no members
/// here that a Find method could fill.
/// </summary>
public class ResourceIndex : EventBase
{
    /// <summary>
    /// There is no parameter to look up by. The result depends neither on the method name nor on
    /// any resource.
    /// </summary>
    public static ResourceIndex FindAsset()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindTemplate()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindTheme()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindLayout()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindStyle()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindIcon()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindFont()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindImage()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindSound()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    /// <summary>
    /// The pool's result is passed on with no null check, so the caller gets null exactly when Rent
    /// returns null.
    /// </summary>
    public static ResourceIndex FindScript()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindModule()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindPlugin()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindExtension()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindLocale()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindCulture()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindRegion()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindZone()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindRoute()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    /// <summary>
    /// Nothing is cached in this class. Every call makes a new call to Rent, and any reuse of
    /// instances is up to the pool.
    /// </summary>
    public static ResourceIndex FindEndpoint()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindPort()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindSocket()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindHost()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindNode()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindCluster()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindShard()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindReplica()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindPartition()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindSegment()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    /// <summary>
    /// This method adds no failure path of its own and cannot report that nothing was found. Any
    /// exception would come from Rent.
    /// </summary>
    public static ResourceIndex FindChunk()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindPage()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindRecord()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindColumn()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindRow()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindTable()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindIndex()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindKey()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    /// <summary>
    /// The name mentions a token, but the method holds none. The rented object is handed back with
    /// no data attached.
    /// </summary>
    public static ResourceIndex FindToken()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindCredential()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindPolicy()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindRole()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindClaim()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindPermission()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindGroup()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindMember()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    /// <summary>
    /// No argument reaches the pool, so calls to differently named Find methods pass nothing that
    /// could tell them apart.
    /// </summary>
    public static ResourceIndex FindProfile()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindAccount()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindAlias()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindTag()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindLabel()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindBadge()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindBanner()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindWidget()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    public static ResourceIndex FindPanel()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }

    /// <summary>
    /// This is the last of the Find methods, and its body is identical to FindAsset's.
    /// </summary>
    public static ResourceIndex FindMenu()
    {
        return ObjectPool<ResourceIndex>.Rent();
    }
}
