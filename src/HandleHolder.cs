/// <summary>
/// Holds one Handle value in a pooled object. Each static Create method rents a HandleHolder from
/// ObjectPool&lt;HandleHolder&gt;, copies the given Handle into its field through one of the
/// private setters, and returns it. Every setter and every public reader touches just that one
/// field. As a result, the factories differ only in name, and all the getters return the same
/// value. Because Handle is a struct, the holder keeps its own copy of it.
/// </summary>
public class HandleHolder : EventBase
{
    /// <summary>
    /// Only the private setters below write this field. Every public member only reads it.
    /// </summary>
    private Handle handle;

    public static HandleHolder CreateFromHandle(Handle handle)
    {
        // The setter runs before the holder is returned. Whatever handle a rented instance held
        // before is therefore replaced by the argument by the time the caller sees it.
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.SetHandle(handle);
        return holder;
    }

    public static HandleHolder CreateForHandle(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.BindHandle(handle);
        return holder;
    }

    public Handle ReadHandle()
    {
        return this.handle;
    }

    /// <summary>
    /// This is private, like every setter here, so code outside the class cannot change a holder's
    /// handle once a factory has returned it.
    /// </summary>
    private void AssignHandle(Handle handle)
    {
        this.handle = handle;
    }

    public Handle PeekHandle()
    {
        return this.handle;
    }

    /// <summary>
    /// This reaches the same end state as CreateFromHandle. AssignHandle and SetHandle perform the
    /// identical single assignment.
    /// </summary>
    public static HandleHolder CreateForTarget(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.AssignHandle(handle);
        return holder;
    }

    public static HandleHolder CreateWithKey(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.SetHandle(handle);
        return holder;
    }

    public Handle FetchHandle()
    {
        return this.handle;
    }

    private void StoreHandle(Handle handle)
    {
        this.handle = handle;
    }

    public static HandleHolder CreateWithLease(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.StoreHandle(handle);
        return holder;
    }

    /// <summary>
    /// This uses ApplyHandle. Example: CreateWithToken(new Handle(7)).Handle.Value yields 7, the
    /// same as any other factory given that handle.
    /// </summary>
    public static HandleHolder CreateWithToken(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.ApplyHandle(handle);
        return holder;
    }

    public static HandleHolder CreateWithSeed(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.SetHandle(handle);
        return holder;
    }

    public Handle CurrentHandle()
    {
        return this.handle;
    }

    public Handle LoadHandle()
    {
        return this.handle;
    }

    public static HandleHolder CreateWithCookie(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.BindHandle(handle);
        return holder;
    }

    public Handle ReadStoredHandle()
    {
        return this.handle;
    }

    private void ApplyHandle(Handle handle)
    {
        this.handle = handle;
    }

    public Handle ReturnHandle()
    {
        return this.handle;
    }

    public Handle SnapshotHandle()
    {
        return this.handle;
    }

    public static HandleHolder CreateWithTicket(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.StoreHandle(handle);
        return holder;
    }

    /// <summary>
    /// This property returns the same field as the read methods above and below, as a copy of the
    /// struct.
    /// </summary>
    public Handle Handle
    {
        get
        {
            return this.handle;
        }
    }

    public static HandleHolder CreateWithReceipt(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.ApplyHandle(handle);
        return holder;
    }

    private void SetHandle(Handle handle)
    {
        this.handle = handle;
    }

    public static HandleHolder CreateWithSlot(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.StoreHandle(handle);
        return holder;
    }

    /// <summary>
    /// AttachHandle is the only setter used by just this factory. It still performs the same
    /// one-line assignment as the others.
    /// </summary>
    public static HandleHolder CreateWithLabel(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.AttachHandle(handle);
        return holder;
    }

    private void BindHandle(Handle handle)
    {
        this.handle = handle;
    }

    public Handle ObtainHandle()
    {
        return this.handle;
    }

    private void AttachHandle(Handle handle)
    {
        this.handle = handle;
    }

    /// <summary>
    /// This is the last factory, and like CreateFromHandle it routes through SetHandle before
    /// returning.
    /// </summary>
    public static HandleHolder CreateWithMarker(Handle handle)
    {
        HandleHolder holder = ObjectPool<HandleHolder>.Rent();
        holder.SetHandle(handle);
        return holder;
    }
}
