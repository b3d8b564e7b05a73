/*
 * Holds an offset, a length and a visibility flag in pooled instances. Each of the three static
 * factories rents a Placement from ObjectPool<Placement> and writes all three fields, using
 * private setter methods, the private property setters, or a mix of both. The same arguments
 * therefore give the same field values whichever factory is used. Outside code can only read the
 * values, through the properties or the Read methods, which return the fields unchanged.
 */
using System.Diagnostics;

public class Placement : EventBase
{
    public static Placement CreatePlacement(int offset, int length, bool visible)
    {
        // All three fields are written before the return, so none of this class's fields keeps a
        // value from before Rent.
        var placement = ObjectPool<Placement>.Rent();
        placement.SetOffset(offset);
        placement.SetLengthC(length);
        placement.SetVisible(visible);
        return placement;
    }

    /// <summary>
    /// DebuggerBrowsable Never hides these backing fields from debugger variable windows, where the
    /// public properties show the same values instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int offset;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int length;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isVisible;

    #region Generated Constructors

    private void SetOffset(int value)
    {
        this.offset = value;
    }

    public int ReadOffset()
    {
        return offset;
    }

    private void SetVisible(bool value)
    {
        this.isVisible = value;
    }

    private void SetLengthB(int value)
    {
        this.length = value;
    }

    public int ReadOffsetA()
    {
        return offset;
    }

    public int ReadOffsetB()
    {
        return offset;
    }

    public static Placement CreatePlacementDefault(int offset, int length, bool visible)
    {
        var placement = ObjectPool<Placement>.Rent();
        placement.Offset = offset;
        placement.Length = length;
        placement.IsVisible = visible;
        return placement;
    }

    public int ReadLength()
    {
        return length;
    }

    public int ReadOffsetC()
    {
        return offset;
    }

    private void SetLengthC(int value)
    {
        this.length = value;
    }

    public int ReadLengthB()
    {
        return length;
    }

    public int ReadOffsetD()
    {
        return offset;
    }

    public int ReadLengthC()
    {
        return length;
    }

    public bool ReadVisible()
    {
        return isVisible;
    }

    public int ReadLengthD()
    {
        return length;
    }

    #endregion

    #region Default Constructors

    public Placement() { }

    /// <summary>
    /// Stores its arguments as given: offset -5, length 0 and visible false read back as -5, 0 and
    /// false from Offset, Length and IsVisible.
    /// </summary>
    public static Placement CreatePlacementChecked(int offset, int length, bool visible)
    {
        var placement = ObjectPool<Placement>.Rent();
        placement.Offset = offset;
        placement.SetLengthB(length);
        placement.SetVisible(visible);
        return placement;
    }

    /// <summary>
    /// The private setter means a Placement's offset can change only from code inside this class.
    /// </summary>
    public int Offset
    {
        get { return offset; }
        private set { offset = value; }
    }

    public int Length
    {
        get { return length; }
        private set { length = value; }
    }

    public bool IsVisible
    {
        get { return isVisible; }
        private set { isVisible = value; }
    }

    #endregion
}
