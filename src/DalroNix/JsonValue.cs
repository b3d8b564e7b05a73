/*
 * Holds one parsed JSON value as a tagged union: Kind says which of the null, string, boolean,
 * array, object or number fields is filled. The static factories are the only way to build one,
 * and the number factory splits on isFloat into SetInteger or SetFloating. Those two fill every
 * typed numeric field the value fits into and record the narrowest fitting type in IntegerType and
 * Precision. Equals and GetHashCode recurse through arrays and objects, and both use the same
 * number fields as NumbersEqual so that equal values hash alike.
 */
using System;
using System.Collections.Generic;

namespace DalroNix
{
    public class JsonValue
    {
        public JsonKind Kind { get; private set; }
        /// <summary>
        /// Set only for Object values and null otherwise; ArrayItems likewise holds items only for
        /// Array values.
        /// </summary>
        public Dictionary<string, JsonValue> ObjectMembers { get; private set; }
        public List<JsonValue> ArrayItems { get; private set; }
        public string AsString { get; private set; }
        public bool AsBoolean { get; private set; }
        public double AsDouble { get; private set; }
        public float AsSingle { get; private set; }
        /// <summary>
        /// Each typed numeric field below keeps its default 0 when the number does not fit that
        /// type, so read IntegerType or Precision before trusting one.
        /// </summary>
        public ulong AsUInt64 { get; private set; }
        public long AsInt64 { get; private set; }
        public uint AsUInt32 { get; private set; }
        public int AsInt32 { get; private set; }
        public ushort AsUInt16 { get; private set; }
        public short AsInt16 { get; private set; }
        public byte AsByte { get; private set; }
        public sbyte AsSByte { get; private set; }
        /// <summary>
        /// For integers this follows the sign flag; for floating values it follows the computed
        /// double, so a negative zero leaves it false.
        /// </summary>
        public bool IsNegative { get; private set; }
        /// <summary>
        /// True only for numbers built through SetFloating, which keeps "1" and "1.0" unequal in
        /// NumbersEqual.
        /// </summary>
        public bool HasDouble { get; private set; }
        public IntegerKind IntegerType { get; private set; }
        public FloatKind Precision { get; private set; }

        public int Count
        {
            // Non-container kinds report 0 rather than throwing.
            get
            {
                return Kind == JsonKind.Array ? ArrayItems.Count : Kind == JsonKind.Object ? ObjectMembers.Count : 0;
            }
        }

        public JsonValue this[string key]
        {
            // Throws KeyNotFoundException for a missing key and NullReferenceException when this
            // is not an Object, because ObjectMembers is then null.
            get { return ObjectMembers[key]; }
        }

        public JsonValue this[int index]
        {
            // Throws ArgumentOutOfRangeException outside the list bounds and
            // NullReferenceException when this is not an Array.
            get { return ArrayItems[index]; }
        }

        private JsonValue()
        {
            Kind = JsonKind.Null;
        }

        private JsonValue(string value)
        {
            Kind = JsonKind.String;
            AsString = value;
        }

        private JsonValue(bool value)
        {
            Kind = JsonKind.Boolean;
            AsBoolean = value;
        }

        private JsonValue(List<JsonValue> items)
        {
            Kind = JsonKind.Array;
            // The caller's list is stored as given, and the dictionary in the next constructor is
            // stored the same way.
            ArrayItems = items;
        }

        private JsonValue(Dictionary<string, JsonValue> members)
        {
            Kind = JsonKind.Object;
            ObjectMembers = members;
        }

        /// <summary>
        /// The number arrives pre-split into sign, digits and exponent parts; only the fields for
        /// the chosen path are used.
        /// </summary>
        private JsonValue(bool negative, bool isFloat, bool exponentNegative, ulong integerPart, ulong fractionPart, int fractionDigits, ulong exponent)
        {
            Kind = JsonKind.Number;
            if (!isFloat)
            {
                SetInteger(negative, integerPart);
            }
            else
            {
                SetFloating(negative, exponentNegative, integerPart, fractionPart, fractionDigits, exponent);
            }
        }

        public static JsonValue Null()
        {
            return new JsonValue();
        }

        public static JsonValue FromString(string value)
        {
            return new JsonValue(value);
        }

        public static JsonValue CreateBoolean(bool value)
        {
            return new JsonValue(value);
        }

        /// <summary>
        /// Same result as CreateBoolean.
        /// </summary>
        public static JsonValue FromBoolean(bool value)
        {
            return new JsonValue(value);
        }

        public static JsonValue FromArray(List<JsonValue> items)
        {
            return new JsonValue(items);
        }

        public static JsonValue FromObject(Dictionary<string, JsonValue> members)
        {
            return new JsonValue(members);
        }

        public static JsonValue FromNumber(bool negative, bool isFloat, bool exponentNegative, ulong integerPart, ulong fractionPart, int fractionDigits, ulong exponent)
        {
            return new JsonValue(negative, isFloat, exponentNegative, integerPart, fractionPart, fractionDigits, exponent);
        }

        public IntegerKind GetIntegerType()
        {
            return IntegerType;
        }

        public FloatKind GetPrecision()
        {
            return Precision;
        }

        public string GetString()
        {
            return AsString;
        }

        /// <summary>
        /// Returns AsUInt32 without checking IntegerType, so a value that does not fit gives 0.
        /// </summary>
        public uint GetUInt32Raw()
        {
            return AsUInt32;
        }

        private void SetFloating(bool negative, bool exponentNegative, ulong integerPart, ulong fractionPart, int fractionDigits, ulong exponent)
        {
            // Value is sign times (integer part plus fraction digits scaled down) times ten to the
            // signed exponent. Example: integerPart 12, fractionPart 5, fractionDigits 2, exponent
            // 1 gives (12 + 0.05) * 10 = 120.5.
            AsDouble = (negative ? -1 : 1) * (integerPart + fractionPart / Math.Pow(10d, fractionDigits)) * Math.Pow(10d, (exponentNegative ? -1 : 1) * (long)exponent);
            Precision = FloatKind.Double;
            HasDouble = true;
            if (AsDouble < 0d)
            {
                IsNegative = true;
                // float.MinValue is the most negative float, so this keeps single precision only
                // for negatives inside float range.
                if (AsDouble >= float.MinValue)
                {
                    AsSingle = (float)AsDouble;
                    Precision = FloatKind.Single;
                }
            }
            else if (AsDouble <= float.MaxValue)
            {
                AsSingle = (float)AsDouble;
                Precision = FloatKind.Single;
            }
        }

        /// <summary>
        /// Tests run from widest type to narrowest, and each match overwrites IntegerType, so it
        /// ends as the narrowest type the value fits. Example: 200 fits up to UInt8 but not Int8
        /// (max 127), so IntegerType is UInt8 and AsSByte stays 0.
        /// </summary>
        private void SetInteger(bool negative, ulong magnitude)
        {
            IsNegative = negative;
            if (!IsNegative)
            {
                AsUInt64 = magnitude;
                IntegerType = IntegerKind.UInt64;
                if (AsUInt64 <= long.MaxValue)
                {
                    AsInt64 = (long)AsUInt64;
                    IntegerType = IntegerKind.Int64;
                }
                if (AsUInt64 <= uint.MaxValue)
                {
                    AsUInt32 = (uint)AsUInt64;
                    IntegerType = IntegerKind.UInt32;
                }
                if (AsUInt64 <= int.MaxValue)
                {
                    AsInt32 = (int)AsUInt64;
                    IntegerType = IntegerKind.Int32;
                }
                // UInt16 is tested before Int16 so that 40000 stops at UInt16, while 300 carries
                // on to Int16.
                if (AsUInt64 <= ushort.MaxValue)
                {
                    AsUInt16 = (ushort)AsUInt64;
                    IntegerType = IntegerKind.UInt16;
                }
                if (AsUInt64 <= (ulong)short.MaxValue)
                {
                    AsInt16 = (short)AsUInt64;
                    IntegerType = IntegerKind.Int16;
                }
                if (AsUInt64 <= byte.MaxValue)
                {
                    AsByte = (byte)AsUInt64;
                    IntegerType = IntegerKind.UInt8;
                }
                if (AsUInt64 <= (ulong)sbyte.MaxValue)
                {
                    AsSByte = (sbyte)AsUInt64;
                    IntegerType = IntegerKind.Int8;
                }
                AsDouble = AsUInt64;
                Precision = FloatKind.Double;
                if (AsDouble <= float.MaxValue)
                {
                    AsSingle = (float)AsDouble;
                    Precision = FloatKind.Single;
                }
            }
            else
            {
                // For negatives AsUInt64 and the other unsigned fields are left at 0. Example:
                // magnitude 200 gives -200, which passes the Int32 and Int16 tests but not
                // sbyte.MinValue (-128), so IntegerType is Int16.
                AsInt64 = -(long)magnitude;
                IntegerType = IntegerKind.Int64;
                if (AsInt64 >= int.MinValue)
                {
                    AsInt32 = (int)AsInt64;
                    IntegerType = IntegerKind.Int32;
                }
                if (AsInt64 >= short.MinValue)
                {
                    AsInt16 = (short)AsInt64;
                    IntegerType = IntegerKind.Int16;
                }
                if (AsInt64 >= sbyte.MinValue)
                {
                    AsSByte = (sbyte)AsInt64;
                    IntegerType = IntegerKind.Int8;
                }
                AsDouble = AsInt64;
                Precision = FloatKind.Double;
                if (AsDouble >= float.MinValue)
                {
                    AsSingle = (float)AsDouble;
                    Precision = FloatKind.Single;
                }
            }
        }

        /// <summary>
        /// Numbers are equal only if they were classified the same way, so 1 (Int8) and 300 (Int16)
        /// fail on IntegerType before any value is compared. The branch then compares the widest
        /// field that is filled for that kind of number.
        /// </summary>
        public static bool NumbersEqual(JsonValue left, JsonValue right)
        {
            // A floating value never sets IntegerType, so it keeps its default there and cannot
            // match an integer that set it.
            if (left.Precision != right.Precision || left.IntegerType != right.IntegerType || left.IsNegative != right.IsNegative || left.HasDouble != right.HasDouble)
            {
                return false;
            }
            if (left.HasDouble)
            {
                return left.AsDouble == right.AsDouble;
            }
            if (left.IsNegative)
            {
                return left.AsInt64 == right.AsInt64;
            }
            return left.AsUInt64 == right.AsUInt64;
        }

        public override int GetHashCode()
        {
            switch (Kind)
            {
                case JsonKind.Array:
                    // Position-sensitive: multiplying by 31 before adding makes [1,2] and [2,1]
                    // hash differently, matching the ordered comparison in Equals.
                    int arrayHash = 17;
                    foreach (JsonValue item in ArrayItems)
                    {
                        arrayHash = unchecked(arrayHash * 31 + item.GetHashCode());
                    }
                    return arrayHash;
                case JsonKind.Boolean:
                    return AsBoolean.GetHashCode();
                case JsonKind.Null:
                    return 0;
                case JsonKind.Object:
                    // Order-independent, and built from values only so that it agrees with Equals
                    // whatever key comparer the dictionaries use.
                    int objectHash = ObjectMembers.Count;
                    foreach (KeyValuePair<string, JsonValue> member in ObjectMembers)
                    {
                        objectHash = unchecked(objectHash + member.Value.GetHashCode());
                    }
                    return objectHash;
                case JsonKind.String:
                    return AsString.GetHashCode();
                case JsonKind.Number:
                    // Branches mirror NumbersEqual, so numbers it calls equal hash through the
                    // same field.
                    if (HasDouble)
                    {
                        return AsDouble.GetHashCode();
                    }
                    if (IsNegative)
                    {
                        return AsInt64.GetHashCode();
                    }
                    return AsUInt64.GetHashCode();
                default:
                    return 0;
            }
        }

        public override bool Equals(object obj)
        {
            // The Kind check below keeps every switch branch reading fields that both values have
            // filled.
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (!(obj is JsonValue))
            {
                return false;
            }
            JsonValue other = (JsonValue)obj;
            if (other.Kind != Kind)
            {
                return false;
            }
            switch (Kind)
            {
                case JsonKind.Array:
                    if (ArrayItems.Count != other.ArrayItems.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < ArrayItems.Count; i++)
                    {
                        if (!ArrayItems[i].Equals(other.ArrayItems[i]))
                        {
                            return false;
                        }
                    }
                    return true;
                case JsonKind.Boolean:
                    return AsBoolean == other.AsBoolean;
                case JsonKind.Number:
                    return NumbersEqual(this, other);
                case JsonKind.Object:
                    if (ObjectMembers.Count != other.ObjectMembers.Count)
                    {
                        return false;
                    }
                    foreach (KeyValuePair<string, JsonValue> pair in ObjectMembers)
                    {
                        // The key is looked up through other's dictionary and its comparer, so
                        // member order does not matter.
                        if (!other.ObjectMembers.ContainsKey(pair.Key) || !pair.Value.Equals(other.ObjectMembers[pair.Key]))
                        {
                            return false;
                        }
                    }
                    return true;
                case JsonKind.String:
                    return AsString == other.AsString;
                default:
                    // Reached by Null, where two nulls are always equal.
                    return true;
            }
        }

        /// <summary>
        /// The conversion operators read the stored field with no Kind or range check; a mismatched
        /// kind gives null, false or 0.
        /// </summary>
        public static explicit operator string(JsonValue value)
        {
            return value.AsString;
        }

        public static explicit operator bool(JsonValue value)
        {
            return value.AsBoolean;
        }

        public static explicit operator double(JsonValue value)
        {
            return value.AsDouble;
        }

        /// <summary>
        /// For a double outside float range AsSingle is never set, so this gives 0 rather than
        /// infinity.
        /// </summary>
        public static explicit operator float(JsonValue value)
        {
            return value.AsSingle;
        }

        public static explicit operator ulong(JsonValue value)
        {
            return value.AsUInt64;
        }

        public static explicit operator long(JsonValue value)
        {
            return value.AsInt64;
        }

        public static explicit operator uint(JsonValue value)
        {
            return value.AsUInt32;
        }

        public static explicit operator int(JsonValue value)
        {
            return value.AsInt32;
        }

        public static explicit operator ushort(JsonValue value)
        {
            return value.AsUInt16;
        }

        public static explicit operator short(JsonValue value)
        {
            return value.AsInt16;
        }

        public static explicit operator byte(JsonValue value)
        {
            return value.AsByte;
        }

        public static explicit operator sbyte(JsonValue value)
        {
            return value.AsSByte;
        }
    }
}
