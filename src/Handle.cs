/// <summary>
/// Wraps a single int in an immutable value type, and every accessor returns that stored int
/// unchanged.
/// </summary>
public struct Handle
{
    /// <summary>
    /// Only the constructor sets this. A default Handle, such as an unassigned field of type
    /// Handle, holds 0.
    /// </summary>
    private readonly int value;

    public Handle(int value)
    {
        this.value = value;
    }

    public int GetValue()
    {
        return this.value;
    }

    public int Value
    {
        get
        {
            return this.value;
        }
    }

    public int ReadValue()
    {
        return this.value;
    }

    public int PeekValue()
    {
        return this.value;
    }

    public int FetchValue()
    {
        return this.value;
    }

    public int CurrentValue()
    {
        return this.value;
    }

    public int LoadValue()
    {
        return this.value;
    }

    public int ObtainValue()
    {
        return this.value;
    }

    public int SnapshotValue()
    {
        return this.value;
    }
}
