/// <summary>
/// Supplies ConfigStore instances through static factory methods. Each factory takes no arguments
/// and returns whatever ObjectPool&lt;ConfigStore&gt;.Rent() gives back, without changing it. The
/// factories share no state, and none sets anything on the rented instance, so the method a caller
/// picks has no effect on the object it receives. No call order is needed between them.
/// </summary>
public class ConfigStore : EventBase
{
    /// <summary>
    /// This fills nothing in on the instance it returns. Any content a ConfigStore carries has to
    /// come from somewhere other than this method.
    /// </summary>
    public static ConfigStore GetUserSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetAppSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetDefaults()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetOverrides()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    /// <summary>
    /// The environment in the name is never read. The body is the same single pool call as
    /// GetUserSettings.
    /// </summary>
    public static ConfigStore GetEnvironmentSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetLocalSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetRuntimeSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetCachedSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetFallbackSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    /// <summary>
    /// Persisted in the name does not mean a read from storage. Nothing is loaded here; the object
    /// comes straight from the pool.
    /// </summary>
    public static ConfigStore GetPersistedSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetDeployedSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetSharedSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetPreferredSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetDraftSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetBaseSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetOverlaySettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    public static ConfigStore GetPendingSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }

    /// <summary>
    /// This ends the list and has the same body as every other factory in the class.
    /// </summary>
    public static ConfigStore GetArchivedSettings()
    {
        return ObjectPool<ConfigStore>.Rent();
    }
}
