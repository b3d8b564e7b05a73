/// <summary>
/// Wraps one int identifier in an immutable value type: the constructor sets it once, and Value
/// plus every ReadValue method return that same int, which is 0 for default(EntityId).
/// </summary>
public struct EntityId
{
    readonly int value;

    public int ReadValue1()
    {
        return value;
    }

    public int ReadValue2()
    {
        return value;
    }

    public int ReadValue3()
    {
        return value;
    }

    public int ReadValue4()
    {
        return value;
    }

    public EntityId(int value)
    {
        this.value = value;
    }

    public int ReadValue5()
    {
        return value;
    }

    public int Value
    {
        get { return value; }
    }

    public int ReadValue6()
    {
        return value;
    }

    public int ReadValue7()
    {
        return value;
    }
}
