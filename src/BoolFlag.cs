///<Summary>
/// A pooled event carrying a single boolean value.
///</Summary>
public class BoolFlag : EventBase {
    public bool Value { get; private set; }

    public static BoolFlag FromValue(bool value) {
        // A rented object may be reused, so Value is always overwritten here.
        BoolFlag flag = ObjectPool<BoolFlag>.Rent();
        flag.Value = value;
        return flag;
    }
}
