/// <summary>
/// Provides static Get methods that resolve no service. Each takes no arguments and returns the
/// result of ObjectPool&lt;ServiceLocator&gt;.Rent() unchanged. The names point to catalogs,
/// queues, loggers and pipelines, but no registration or lookup happens, so every method hands back
/// a pooled ServiceLocator obtained the same way. The class keeps no registry or field of its own,
/// so no call order is needed.
/// </summary>
public class ServiceLocator : EventBase
{
    /// <summary>
    /// There is no service key to resolve. The method name does not change the pool call or its
    /// result.
    /// </summary>
    public static ServiceLocator GetCatalog()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetDirectory()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetRepository()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetLedger()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetSession()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetQueue()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetBuffer()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetRouter()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetCursor()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    /// <summary>
    /// Returns a ServiceLocator, not a mapper. Callers get the locator type whichever Get method
    /// they use.
    /// </summary>
    public static ServiceLocator GetMapper()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetMonitor()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetScheduler()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetAdapter()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetBroker()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetFilter()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetCollector()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetTracker()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    /// <summary>
    /// No logging happens here. The method forwards to Rent and returns its result without a null
    /// check.
    /// </summary>
    public static ServiceLocator GetLogger()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetValidator()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetFormatter()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetResolver()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetDispatcher()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetEncoder()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetReader()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetWriter()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetTimer()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetPool()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    /// <summary>
    /// This sets no state on the returned object, and it keeps no state of its own between calls.
    /// </summary>
    public static ServiceLocator GetIndexer()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetNotifier()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetParser()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetBuilder()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetHandler()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetProvider()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetContext()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetOptions()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetConfigurator()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    /// <summary>
    /// No count is kept or incremented. Repeated calls each go to the pool again.
    /// </summary>
    public static ServiceLocator GetCounter()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetBucket()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetSerializer()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetChannel()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetStream()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetCodec()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetEngine()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetSink()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    public static ServiceLocator GetSource()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }

    /// <summary>
    /// This is the last Get method, with the same single pool call as GetCatalog.
    /// </summary>
    public static ServiceLocator GetPipeline()
    {
        return ObjectPool<ServiceLocator>.Rent();
    }
}
