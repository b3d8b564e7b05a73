/*
 * Hands out pooled holders that each carry one EntityId. Every static Create method rents an
 * instance from ObjectPool<IdentifierHolder> and passes the id to a private setter that overwrites
 * the identifier field, then returns the holder. The Identifier property, GetIdentifier and every
 * ReadIdentifier method return that field unchanged, so any of them reads back the id given at
 * creation.
 */
using System.Runtime.CompilerServices;

public class IdentifierHolder : EventBase
{
    /// <summary>
    /// Only the private setters write this field. A holder built with the public constructor is
    /// never given an id here, so it reports default(EntityId), whose value is 0.
    /// </summary>
    private EntityId identifier;

    [SpecialName]
    public EntityId GetIdentifier()
    {
        return identifier;
    }

    public EntityId Identifier
    {
        get { return identifier; }
    }

    public static IdentifierHolder CreateHolderFromId(EntityId id)
    {
        // Whatever identifier the rented instance already carries is replaced by the next call, so
        // callers read only the id passed in.
        var holder = ObjectPool<IdentifierHolder>.Rent();
        holder.SetIdentifierFromId(id);
        return holder;
    }

    private void SetIdentifierFromId(EntityId id)
    {
        this.identifier = id;
    }

    public static IdentifierHolder CreateHolderWithId(EntityId id)
    {
        var holder = ObjectPool<IdentifierHolder>.Rent();
        holder.SetIdentifierWithId(id);
        return holder;
    }

    [SpecialName]
    public EntityId ReadIdentifier1()
    {
        return identifier;
    }

    [SpecialName]
    public EntityId ReadIdentifier2()
    {
        return identifier;
    }

    private void SetIdentifierBound(EntityId id)
    {
        this.identifier = id;
    }

    private void SetIdentifierDefault(EntityId id)
    {
        this.identifier = id;
    }

    private void SetIdentifierAssigned(EntityId id)
    {
        this.identifier = id;
    }

    public static IdentifierHolder CreateHolderBound(EntityId id)
    {
        var holder = ObjectPool<IdentifierHolder>.Rent();
        holder.SetIdentifierBound(id);
        return holder;
    }

    [SpecialName]
    public EntityId ReadIdentifier3()
    {
        return identifier;
    }

    [SpecialName]
    public EntityId ReadIdentifier4()
    {
        return identifier;
    }

    [SpecialName]
    public EntityId ReadIdentifier5()
    {
        return identifier;
    }

    #region Default Constructors

    public IdentifierHolder() { }

    private void SetIdentifierWithId(EntityId id)
    {
        this.identifier = id;
    }

    public static IdentifierHolder CreateHolderAssigned(EntityId id)
    {
        var holder = ObjectPool<IdentifierHolder>.Rent();
        holder.SetIdentifierAssigned(id);
        return holder;
    }

    [SpecialName]
    public EntityId ReadIdentifier6()
    {
        return identifier;
    }

    private void SetIdentifierStored(EntityId id)
    {
        this.identifier = id;
    }

    /// <summary>
    /// Gives the same result as the other Create methods for the same id, because each private
    /// setter does only the single assignment.
    /// </summary>
    public static IdentifierHolder CreateHolderDefault(EntityId id)
    {
        var holder = ObjectPool<IdentifierHolder>.Rent();
        holder.SetIdentifierDefault(id);
        return holder;
    }

    public static IdentifierHolder CreateHolderStored(EntityId id)
    {
        var holder = ObjectPool<IdentifierHolder>.Rent();
        holder.SetIdentifierStored(id);
        return holder;
    }

    #endregion
}
