/*
 * Holds one timing record tied to a Region, and provides many static helpers that turn text or
 * Region values into Region values. The Region parsers share one shape. They return a fixed value
 * for null, may cut the text around the first occurrence of one marker character, lowercase it,
 * and accept it only if it exactly names a Region member; otherwise they return a per-method
 * fallback. The ItemKind parsers do the same without the null check or the cut, and the converters
 * send a Region through its name, falling back to zero or eu. Entries come from either
 * constructor, Milliseconds stays 0 until assigned, and ToString renders an entry as one
 * tab-separated line.
 */
using System;
using ItemKind = Region;

/// <summary>
/// Besides the static helpers, an instance carries a region, a name, a note and a millisecond
/// count, all as public mutable fields with no validation.
/// </summary>
public class TimedEntry
{
    /// <summary>
    /// Set by both constructors; the one-argument constructor also derives Name from it.
    /// </summary>
    public Region Region;

    /// <summary>
    /// Printed in single quotes by ToString; the one-argument constructor fills it with the
    /// region's name.
    /// </summary>
    public string Name;
    /// <summary>
    /// Printed last by ToString; left null by the one-argument constructor, and string.Format
    /// prints a null argument as an empty string.
    /// </summary>
    public string Note;

    /// <summary>
    /// Printed with an ms suffix by ToString; no constructor sets it, so it is 0 until a caller
    /// assigns it.
    /// </summary>
    public int Milliseconds;

    /// <summary>
    /// Sends the value through its name. For a named member, ToString gives that name, IsDefined
    /// finds it and Parse returns the same value, so Region.eu comes back as eu. An unnamed number
    /// such as (Region)999 turns into the digits "999", which IsDefined does not accept as a name,
    /// so the fallback is returned.
    /// </summary>
    internal static ItemKind ToItemKindFromRegion(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        // (ItemKind)0 is whatever value has the underlying number 0, and it is returned even if no
        // member carries that number.
        return (ItemKind)0;
    }

    /// <summary>
    /// Each virtual Get...Text method returns a fixed literal and nothing in this class calls them,
    /// so overriding one in a subclass changes only what that subclass hands out.
    /// </summary>
    public virtual string GetMouseXText()
    {
        return $"Mouse X";
    }

    public static Region ParseRegionBeforeComma(string text)
    {
        // Each Region parser has its own null value and its own no-match value, and the two can
        // differ, as asia and usw do here.
        if (text == null) return Region.asia;

        // Only the first comma counts: "jp,eu,x" keeps "jp".
        int index = text.IndexOf(',');
        if (index > 0) // it's just safe to not let "" pass
        {
            // Cutting from position 0 keeps everything before the comma, so "EU,west" becomes
            // "EU", then "eu" below. With no comma IndexOf gives -1 and the whole string is
            // parsed.
            text = text.Substring(0, index);
        }

        // Lowering comes after the cut and before the check because IsDefined and Parse match
        // names case-sensitively, so only Region names spelled in lowercase can ever match.
        // ToLower uses the current culture.
        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        // Anything that is not an exact name after lowering ends here, including "", " eu" with a
        // leading space, or a number such as "3".
        return Region.usw;
    }

    public virtual string GetSetUserIdText()
    {
        return $"setUserId";
    }

    /// <summary>
    /// Same round trip and zero fallback as ToItemKindFromRegion.
    /// </summary>
    internal static ItemKind ToItemKindFromRegionFallbackZero(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// Lowercases the text, then keeps the matching member or (ItemKind)0. There is no null check:
    /// ToLower on a null string throws NullReferenceException, so callers must pass non-null text.
    /// "Asia" gives asia, while "asia " with a trailing space gives 0.
    /// </summary>
    internal static ItemKind ParseItemKind(string text)
    {
        text = text.ToLower();
        // The default is set first and is only overwritten on an exact name match. Because
        // IsDefined guards Parse, the ArgumentException that Parse raises for unknown names cannot
        // occur.
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// Takes the characters between the first character and the first 'á'. "xjpá1" has the marker
    /// at 3, so Substring(1, 2) = "jp" and the result is jp. Null gives jp; no match gives cae.
    /// </summary>
    public static Region ParseRegionSkipFirstBefore(string text)
    {
        if (text == null) return Region.jp;

        int index = text.IndexOf('á');
        // With index > 1 the cut happens only when at least one character lies between the skipped
        // first character and the marker. A marker at 0 or 1, or no marker, leaves the whole text,
        // first character included, to be matched.
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.cae;
    }

    public virtual string GetObjText()
    {
        return $"obj";
    }

    /// <summary>
    /// Same zero-default parse as ParseItemKind, with the same throw on null.
    /// </summary>
    internal static ItemKind ParseItemKindLower(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    public virtual string GetInitializationText()
    {
        return $"initizaliton correct";
    }

    /// <summary>
    /// Same round trip as ToItemKindFromRegion, but an unnamed value becomes eu instead of zero.
    /// </summary>
    internal static ItemKind ToItemKindFromRegionFallbackEu(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return ItemKind.eu;
    }

    /// <summary>
    /// Same zero-default parse; "" gives (ItemKind)0.
    /// </summary>
    internal static ItemKind ParseItemKindOrZero(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// Same eu fallback as ToItemKindFromRegionFallbackEu.
    /// </summary>
    internal static ItemKind ToItemKindFromRegionEuFallback(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return ItemKind.eu;
    }

    internal static ItemKind ToItemKindFromRegionEuDefault(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return ItemKind.eu;
    }

    /// <summary>
    /// Parses like ParseItemKind but starts from eu, so "", "EU " or "xyz" all give eu while "Jp"
    /// gives jp. Null still throws in ToLower.
    /// </summary>
    internal static ItemKind ParseItemKindOrDefault(string text)
    {
        text = text.ToLower();
        ItemKind kind = ItemKind.eu;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// The marker is the letter 'b', searched for before lowering, so only a lowercase 'b' splits.
    /// "eubx" cuts at 2 to "eu" and gives eu, while "euBx" stays whole, becomes "eubx" and falls
    /// back to jp. Null gives eu.
    /// </summary>
    public static Region ParseRegionBeforeLetterB(string text)
    {
        if (text == null) return Region.eu;

        int index = text.IndexOf('b');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.jp;
    }

    internal static ItemKind ParseItemKindWithFallback(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    public virtual string GetPoppyCoffeeText()
    {
        return $"Poppy Coffee";
    }

    public virtual string GetBackText()
    {
        return $"Back";
    }

    internal static ItemKind ParseItemKindFromText(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// Zero-fallback converter, identical in behavior to ToItemKindFromRegion.
    /// </summary>
    internal static ItemKind ToItemKindFromRegionZeroDefault(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    internal static ItemKind ToItemKindFromRegionZeroOrNull(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    internal static ItemKind ParseItemKindChecked(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    internal static ItemKind ParseItemKindStrict(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// Cuts before the first '¾'. Because the guard is index &gt; 0, a marker at position 0 is
    /// ignored and the whole text is tried. "us¾1" gives us; null gives us; no match gives jp.
    /// </summary>
    public static Region ParseRegionBeforeMarkerA(string text)
    {
        if (text == null) return Region.us;

        int index = text.IndexOf('¾');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.jp;
    }

    /// <summary>
    /// Skips the first character and stops before the first U+0010 character. With the guard index
    /// &gt; 0, a marker at position 1 cuts Substring(1, 0) = "", which matches nothing and returns
    /// usw, while "[cae" followed by the marker at 4 yields "cae".
    /// </summary>
    public static Region ParseRegionAfterTenMarker(string text)
    {
        if (text == null) return Region.cae;

        int index = text.IndexOf('\u0010');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.usw;
    }

    internal static ItemKind ParseItemKindSafe(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    public virtual string GetSultanOfSpeedText()
    {
        return $"Sultan of Speed";
    }

    internal static ItemKind ToItemKindFromRegionNullable(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// Same skip-first cut around 'ï', with none as the no-match value; null gives jp.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarker(string text)
    {
        if (text == null) return Region.jp;

        int index = text.IndexOf('ï');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.none;
    }

    /// <summary>
    /// Same zero-default parse as ParseItemKind.
    /// </summary>
    internal static ItemKind ParseItemKindQuiet(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    internal static ItemKind ParseItemKindLenient(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// Skips one leading character, then reads up to the first comma: "(sa,x" has the comma at 3,
    /// so Substring(1, 2) = "sa" and the result is sa. Without a comma the leading character is
    /// kept, so "(sa" fails and returns jp.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeComma(string text)
    {
        if (text == null) return Region.us;

        int index = text.IndexOf(',');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.jp;
    }

    internal static ItemKind ParseItemKindTolerant(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    internal static ItemKind ToItemKindFromRegionEuLookup(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return ItemKind.eu;
    }

    internal static ItemKind ToItemKindFromRegionLookup(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    internal static ItemKind ParseItemKindCaseless(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    internal static ItemKind ParseItemKindNormalized(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// '¿' variant of the skip-first cut; null gives us, no match gives jp.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarkerB(string text)
    {
        if (text == null) return Region.us;

        int index = text.IndexOf('¿');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.jp;
    }

    internal static ItemKind ToItemKindFromRegionLookupZero(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// Cuts before the first '*': "au*2" gives au. Null gives asia; no match gives eu.
    /// </summary>
    public static Region ParseRegionBeforeStar(string text)
    {
        if (text == null) return Region.asia;

        int index = text.IndexOf('*');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.eu;
    }

    /// <summary>
    /// Skip-first cut ending at the first U+007F character. A marker at position 1 again produces
    /// "" and returns sa; null gives jp.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeDel(string text)
    {
        if (text == null) return Region.jp;

        int index = text.IndexOf('\u007F');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.sa;
    }

    /// <summary>
    /// Eu-default parse: an unmatched text gives eu rather than zero.
    /// </summary>
    internal static ItemKind ParseItemKindMapped(string text)
    {
        text = text.ToLower();
        ItemKind kind = ItemKind.eu;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// Fixed message text; the class itself neither logs nor throws it.
    /// </summary>
    public virtual string GetStartErrorText()
    {
        return $"Error in Start. OnMasterStartGame is null";
    }

    /// <summary>
    /// 'Í' variant of the cut from position 0; null gives cae, no match gives jp.
    /// </summary>
    public static Region ParseRegionBeforeMarkerC(string text)
    {
        if (text == null) return Region.cae;

        int index = text.IndexOf('Í');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.jp;
    }

    public virtual string GetMessageText()
    {
        return $"message";
    }

    internal static ItemKind ToItemKindFromRegionOrZero(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// Cuts from position 0 at the first U+0006 character, but only when it sits at position 2 or
    /// later. A marker at position 1 leaves the whole text, marker included, to be matched, which
    /// then fails.
    /// </summary>
    public static Region ParseRegionBeforeMarkerD(string text)
    {
        if (text == null) return Region.eu;

        int index = text.IndexOf('\u0006');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.jp;
    }

    public virtual string GetMintNessText()
    {
        return $"Mint Ness";
    }

    /// <summary>
    /// The cut keeps text from position 0, so the first character is kept: "usöx" gives "us" and
    /// returns us. Null gives us; no match gives usw.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarkerE(string text)
    {
        if (text == null) return Region.us;

        int index = text.IndexOf('ö');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.usw;
    }

    internal static ItemKind ToItemKindFromRegionEuOrZero(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return ItemKind.eu;
    }

    /// <summary>
    /// '²' skip-first variant; null gives asia, no match gives au.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarkerF(string text)
    {
        if (text == null) return Region.asia;

        int index = text.IndexOf('²');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.au;
    }

    /// <summary>
    /// Returns a closing color tag; nothing here produces a matching opening tag.
    /// </summary>
    public virtual string GetColorCloseTagText()
    {
        return $"</color>";
    }

    /// <summary>
    /// Stores the three values as given, with no null checks; Milliseconds stays 0.
    /// </summary>
    public TimedEntry(Region region, string name, string note)
    {
        this.Region = region;
        this.Name = name;
        this.Note = note;
    }

    /// <summary>
    /// Eu-default parse, same as ParseItemKindOrDefault.
    /// </summary>
    internal static ItemKind ParseItemKindDefaultEu(string text)
    {
        text = text.ToLower();
        ItemKind kind = ItemKind.eu;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    public virtual string GetPlayerGamesPlayedText()
    {
        return $"PlayerTotalGamesPlayed";
    }

    public virtual string GetStText()
    {
        return $"st";
    }

    /// <summary>
    /// Splits at the first lowercase 'i', searched for before lowering. "asia" is cut at position 2
    /// to "as", which matches nothing and returns eu, while "us" has no 'i' and parses whole. Null
    /// gives sa.
    /// </summary>
    public static Region ParseRegionBeforeLetterI(string text)
    {
        if (text == null) return Region.sa;

        int index = text.IndexOf('i');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.eu;
    }

    internal static ItemKind ToItemKindFromRegionLookupDefault(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// Eu-default parse; null throws in ToLower.
    /// </summary>
    internal static ItemKind ParseItemKindResolve(string text)
    {
        text = text.ToLower();
        ItemKind kind = ItemKind.eu;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// The returned text begins with a space before the dot.
    /// </summary>
    public virtual string GetDotText()
    {
        return $" .";
    }

    /// <summary>
    /// Marked Obsolete with no message; the body is the same zero-default parse as ParseItemKind.
    /// </summary>
    [Obsolete]
    internal static ItemKind ParseItemKindLegacy(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    public virtual string GetHistoryWeightText()
    {
        return $"_History2Weight";
    }

    /// <summary>
    /// Puts the name in single quotes, then a tab, the milliseconds with an ms suffix, another tab
    /// and the note. Name "jp", Milliseconds 120 and Note "ok" give 'jp', a tab, 120ms, a tab, ok.
    /// </summary>
    public override string ToString()
    {
        return string.Format("'{0}' \t{1}ms \t{2}", Name, Milliseconds, Note);
    }

    internal static ItemKind ToItemKindFromRegionPanel(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// Drops the first character and stops at the first '1' found at position 2 or later: "xeu1"
    /// gives "eu". "eu1" has the marker at 2, so Substring(1, 1) = "u" and the result is none.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeDigitOne(string text)
    {
        if (text == null) return Region.sa;

        int index = text.IndexOf('1');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.none;
    }

    internal static ItemKind ToItemKindFromRegionFallbackEu2(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return ItemKind.eu;
    }

    internal static ItemKind ParseItemKindRead(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// The marker is the lowercase letter 'z', matched before lowering, so 'Z' does not split. Null
    /// gives cae; no match gives usw.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarkerI(string text)
    {
        if (text == null) return Region.cae;

        int index = text.IndexOf('z');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.usw;
    }

    public virtual string GetBodyText()
    {
        return $"Body";
    }

    /// <summary>
    /// Returns a single space character.
    /// </summary>
    public virtual string GetBlankText()
    {
        return $" ";
    }

    /// <summary>
    /// '¨' skip-first variant; null gives eu, no match gives none.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarkerG(string text)
    {
        if (text == null) return Region.eu;

        int index = text.IndexOf('¨');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.none;
    }

    internal static ItemKind ParseItemKindSearch(string text)
    {
        text = text.ToLower();
        ItemKind kind = (ItemKind)0;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// 'ú' skip-first variant; null gives none, no match gives asia.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarkerH(string text)
    {
        if (text == null) return Region.none;

        int index = text.IndexOf('ú');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.asia;
    }

    /// <summary>
    /// Eu-default parse, identical to ParseItemKindOrDefault.
    /// </summary>
    internal static ItemKind ParseItemKindFind(string text)
    {
        text = text.ToLower();
        ItemKind kind = ItemKind.eu;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    /// <summary>
    /// Eu-default parse, identical to ParseItemKindFind.
    /// </summary>
    internal static ItemKind ParseItemKindGet(string text)
    {
        text = text.ToLower();
        ItemKind kind = ItemKind.eu;
        if (Enum.IsDefined(typeof(ItemKind), text))
        {
            kind = (ItemKind)Enum.Parse(typeof(ItemKind), text);
        }

        return kind;
    }

    public virtual string GetPlayTutorialText()
    {
        return $"PlayTutorial";
    }

    internal static ItemKind ToItemKindFromRegionMenu(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// The escaped literal yields two characters: a backslash followed by u.
    /// </summary>
    public virtual string GetUnicodeEscapeText()
    {
        return $"\\u";
    }

    internal static ItemKind ToItemKindFromRegionSlot(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// '©' skip-first variant in which null and no match both return sa, so the result cannot tell
    /// a null input from a parsed "sa".
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeMarkerJ(string text)
    {
        if (text == null) return Region.sa;

        int index = text.IndexOf('©');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.sa;
    }

    /// <summary>
    /// Cuts before the first carriage return, so a CRLF-terminated line such as "eu\r\n" (CR at 2)
    /// becomes "eu". A one-letter line such as "x\r" is not cut, because the guard needs index &gt;
    /// 1. Null gives jp; no match gives usw.
    /// </summary>
    public static Region ParseRegionBeforeCarriageReturn(string text)
    {
        if (text == null) return Region.jp;

        int index = text.IndexOf('\r');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.usw;
    }

    public virtual string GetInstantiateRpcText()
    {
        return $"InstantiateRpc";
    }

    public virtual string GetGrainParamsText()
    {
        return $"_Grain_Params1";
    }

    /// <summary>
    /// Skip-first cut at the first '_': "#au_x" gives au. Null gives us, and no match also gives
    /// au, so an unmatched text and a parsed "au" look the same.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeUnderscore(string text)
    {
        if (text == null) return Region.us;

        int index = text.IndexOf('_');
        if (index > 1) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.au;
    }

    /// <summary>
    /// Skip-first cut at the first '2' with the guard index &gt; 0. A leading '2' leaves the text
    /// uncut, while "x2" cuts to "" and returns cae.
    /// </summary>
    public static Region ParseRegionSkipFirstBeforeDigitTwo(string text)
    {
        if (text == null) return Region.us;

        int index = text.IndexOf('2');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(1, index - 1);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.cae;
    }

    /// <summary>
    /// Cuts before the first '/', so "sa/rest" gives sa. Null and an unmatched text both return
    /// none.
    /// </summary>
    public static Region ParseRegionBeforeSlash(string text)
    {
        if (text == null) return Region.none;

        int index = text.IndexOf('/');
        if (index > 0) // it's just safe to not let "" pass
        {
            text = text.Substring(0, index);
        }

        text = text.ToLower();
        if (Enum.IsDefined(typeof(Region), text))
        {
            return (Region)Enum.Parse(typeof(Region), text);
        }

        return Region.none;
    }

    public virtual string GetMaxRayTraceDistanceText()
    {
        return $"_MaxRayTraceDistance";
    }

    /// <summary>
    /// Eu-fallback converter, same as ToItemKindFromRegionFallbackEu.
    /// </summary>
    internal static ItemKind ToItemKindFromRegionEuSlot(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return ItemKind.eu;
    }

    internal static ItemKind ToItemKindFromRegionZeroSlot(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }

    /// <summary>
    /// Names the entry after the region: Region.au gives Name "au". Note stays null and
    /// Milliseconds stays 0, so ToString prints 'au', 0ms and an empty note.
    /// </summary>
    public TimedEntry(Region region)
    {
        this.Region = region;
        this.Name = region.ToString();
    }

    /// <summary>
    /// Zero-fallback converter, identical in behavior to ToItemKindFromRegion.
    /// </summary>
    internal static ItemKind ToItemKindFromRegionFinal(Region region)
    {
        if (Enum.IsDefined(typeof(ItemKind), region.ToString()))
        {
            return (ItemKind)Enum.Parse(typeof(ItemKind), region.ToString());
        }
        return (ItemKind)0;
    }
}
