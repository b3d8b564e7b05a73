/*
 * Tags for a JSON value's kind and the numeric width it holds.
 */
namespace DalroNix
{
    public enum JsonKind { Null, String, Boolean, Array, Object, Number }

    public enum IntegerKind { Int8, UInt8, Int16, UInt16, Int32, UInt32, Int64, UInt64 }

    public enum FloatKind { Single, Double }
}
