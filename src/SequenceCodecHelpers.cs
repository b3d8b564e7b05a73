/// <summary>
/// Packs several small values into one int or one digit string for the network, and back.
/// A TilePosition holds (value, radix) or (value, digit count).
/// </summary>
public static class SequenceCodecHelpers
{
    /// <summary>Mixed-radix packing, most significant first: each value is followed by the later ones
    /// in their radices, so the first value is not bounded by its own radix.</summary>
    public static int SumChainedProductsParams(params TilePosition[] parts)
    {
        int code = 0;
        for (int i = 0; i < parts.Length; i++)
        {
            code = code * parts[i].Y + parts[i].X;
        }
        return code;
    }

    /// <summary>The inverse of SumChainedProductsParams for the same radices.</summary>
    public static int[] DecomposeMixedRadixTen(int code, int[] radices)
    {
        int[] parts = new int[radices.Length];
        for (int i = radices.Length - 1; i > 0; i--)
        {
            parts[i] = code % radices[i];
            code /= radices[i];
        }
        parts[0] = code;
        return parts;
    }

    /// <summary>Maps v linearly from [inMin, inMax] onto [outMin, outMax].</summary>
    public static float RemapToRangeThird(float v, float inMin, float inMax, float outMin, float outMax)
    {
        return outMin + (v - inMin) * (outMax - outMin) / (inMax - inMin);
    }

    /// <summary>Each value written with its digit count, zero-padded, one after another.</summary>
    public static string JoinZeroPaddedValues(params TilePosition[] parts)
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        for (int i = 0; i < parts.Length; i++)
        {
            text.Append(parts[i].X.ToString().PadLeft(parts[i].Y, '0'));
        }
        return text.ToString();
    }

    /// <summary>The inverse of JoinZeroPaddedValues for the same digit counts.</summary>
    public static int[] ParseDigitGroupsParams(string text, params int[] widths)
    {
        int[] values = new int[widths.Length];
        for (int i = 0, start = 0; i < widths.Length; start += widths[i], i++)
        {
            values[i] = int.Parse(text.Substring(start, widths[i]));
        }
        return values;
    }
}
