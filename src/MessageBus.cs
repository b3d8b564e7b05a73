/*
 * Static publish/subscribe and request/response bus keyed by message type: each event type has its
 * own multicast listener list and each query type a single handler, held in per-type static
 * generic classes. Published events and executed queries are pushed into ObjectPool after
 * handling, so a later Rent can hand the same object out again.
 */
using System;
using System.Collections.Generic;

#region EVENT IMPLEMENTATIONS
public abstract class EventBase
{

}

public abstract class QueryBase
{

}

public class MessageBus
{
    /// <summary>
    /// With no handler the query is still pooled and null is returned; otherwise the handler fills
    /// the query in place and that same object is returned after it has also been queued in the
    /// pool.
    /// </summary>
    public static QueryType ExecuteQuery<QueryType>(QueryType query) where QueryType : QueryBase, new()
    {
        if (QueryChannel<QueryType>.Handler == null)
        {
            ObjectPool<QueryType>.Return(query);
            return default(QueryType);
        }

        QueryChannel<QueryType>.Handler(query);

        ObjectPool<QueryType>.Return(query);

        return query;
    }

    /// <summary>
    /// Replaces any existing handler, so only the last registration per query type is called.
    /// </summary>
    public static void RegisterQueryHandler<QueryType>(Action<QueryType> handler) where QueryType : QueryBase
    {
        QueryChannel<QueryType>.Handler = handler;
    }

    public static void Unsubscribe<EventType>(Action<EventType> handler) where EventType : EventBase
    {
        EventChannel<EventType>.RemoveListener(handler);
    }

    /// <summary>
    /// Subscribing the same delegate twice makes it run twice per publish.
    /// </summary>
    public static void Subscribe<EventType>(Action<EventType> handler) where EventType : EventBase
    {
        EventChannel<EventType>.AddListener(handler);
    }

    /// <summary>
    /// Listeners run synchronously before the event is pooled, so they must not keep it.
    /// </summary>
    public static void Publish<EventType>(EventType evt) where EventType : EventBase, new()
    {
        EventChannel<EventType>.Raise(evt);

        ObjectPool<EventType>.Return(evt);
    }

    /// <summary>
    /// Clears the handler for the type no matter which delegate is passed.
    /// </summary>
    public static void UnregisterQueryHandler<QueryType>(Action<QueryType> handler) where QueryType : QueryBase
    {
        QueryChannel<QueryType>.Handler = null;
    }

    /// <summary>
    /// Each closed generic type has its own static event, so different event types never share
    /// listeners.
    /// </summary>
    private class EventChannel<EventType> where EventType : EventBase
    {
        private static event Action<EventType> Listeners;
        public static void AddListener(Action<EventType> handler)
        {
            Listeners += handler;
        }

        public static void RemoveListener(Action<EventType> handler)
        {
            Listeners -= handler;
        }

        public static void Raise(EventType evt)
        {
            if (Listeners != null)
            {
                Listeners(evt);
            }
        }
    }

    private class QueryChannel<QueryType> where QueryType : QueryBase
    {
        static Action<QueryType> handler;
        public static Action<QueryType> Handler
        {
            get
            {
                return handler;
            }
            set
            {
                handler = value;
            }
        }
    }
}

public static class ObjectPool<EventType> where EventType : new()
{
    private static Queue<EventType> pool = new Queue<EventType>();

    public static EventType Rent()
    {
        if (pool.Count > 0)
        {
            return pool.Dequeue();
        }

        return new EventType();
    }

    public static void Return(EventType item)
    {
        // Null items are dropped; the same item returned twice is queued twice.
        if (item != null)
        {
            pool.Enqueue(item);
        }
    }

    public static void Clear()
    {
        pool.Clear();
    }
}
#endregion
