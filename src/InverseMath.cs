/*
 * Pure integer helpers in three groups: quadratic curves of a level (a coefficient times level
 * squared, or times level squared minus one, with a fixed floor value at small levels), plain
 * multipliers, and linear-search inverses of those curves. Each inverse starts at 0 or 1, steps
 * the index up while the curve value is still at or below the target, and returns either the first
 * index that exceeds it or the one before. With a negative coefficient the curve falls as the
 * index grows, so the loop ends only where the curve sits above the target.
 */
using UnityEngine;

public class InverseMath
{
    /// <summary>
    /// The curve is 0 at index 1 and falls after it, so a negative target stops at once: for target
    /// -1, OffsetSquareMinus70(1) = 0 &gt; -1, and the result is 1 - 1 = 0.
    /// </summary>
    public static int FindIndexNegSeventyFromOne(int target)
    {
        var index = 1;
        while (OffsetSquareMinus70(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    /// <summary>
    /// Zero for level 0 or below; otherwise -85·level², so level 2 gives -340.
    /// </summary>
    public static int ScaledSquareMinus85(int level)
    {
        if(level <= 0)
        {
            return 0;
        }

        return -85 * ((level * level) - 0) + 0;
    }

    /// <summary>
    /// Returns the first index whose value exceeds target, not the last one within it: for target
    /// 100, indices 0 and 1 give 0 and index 2 gives 120, so the result is 2.
    /// </summary>
    public static int FindIndexFortyFromZero(int target)
    {
        var index = 0;
        while (OffsetSquarePlus40(index) <= target)
        {
            index++;
        }

        return index - 0;
    }

    public static int FindIndexNegEightyOneFromZero(int target)
    {
        var index = 0;
        while (ScaledSquareMinus81(index) <= target)
        {
            index++;
        }

        return index - 0;
    }

    /// <summary>
    /// Starts at 1 and returns the first exceeding index, so the result is at least 1;
    /// OffsetSquareMinus37(1) is 1, so any target below 1 returns 1 immediately.
    /// </summary>
    public static int FindIndexNegThirtySevenFromOne(int target)
    {
        var index = 1;
        while (OffsetSquareMinus37(index) <= target)
        {
            index++;
        }

        return index - 0;
    }

    /// <summary>
    /// Level 1 is floored to 0 rather than -78, so the curve only starts dropping at level 2
    /// (-312).
    /// </summary>
    public static int ScaledSquareMinus78Above(int level)
    {
        if(level <= 1)
        {
            return 0;
        }

        return -78 * ((level * level) - 0) + 0;
    }

    public static int FindIndexNegSeventyFromZero(int target)
    {
        var index = 0;
        while (OffsetSquareMinus70(index) <= target)
        {
            index++;
        }

        return index - 0;
    }

    /// <summary>
    /// One lower than FindIndexNegEightyOneFromZero: a negative target stops at index 0 and returns
    /// -1.
    /// </summary>
    public static int FindIndexNegEightyOneBelow(int target)
    {
        var index = 0;
        while (ScaledSquareMinus81(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    /// <summary>
    /// For a target of 0 or more this matches FindIndexTenFromOne, since indices 0 and 1 both score
    /// 0; a negative target returns -1 here but 0 there.
    /// </summary>
    public static int FindIndexTenOffsetFromZero(int target)
    {
        var index = 0;
        while (OffsetSquarePlus10(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    /// <summary>
    /// Levels 1 and below give 0; level 2 gives 140, level 3 gives 315.
    /// </summary>
    public static int ScaledSquarePlus35(int level)
    {
        if(level <= 1)
        {
            return 0;
        }

        return 35 * ((level * level) - 0) + 0;
    }

    public static int FindIndexNegEightyOneFromOne(int target)
    {
        var index = 1;
        while (ScaledSquareMinus81(index) <= target)
        {
            index++;
        }

        return index - 0;
    }

    /// <summary>
    /// Last index within target: for target 200, index 1 (0) and index 2 (140) pass, index 3 (315)
    /// fails, so the result is 2.
    /// </summary>
    public static int FindIndexPlus35FromOneBelow(int target)
    {
        var index = 1;
        while (ScaledSquarePlus35(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    /// <summary>
    /// Plain product with no range check; large inputs overflow int.
    /// </summary>
    public static int TimesForty8(int value)
    {
        return value * 48;
    }

    /// <summary>
    /// The floor is 1, not 0, for level 1 and below; level 2 gives -37·3 = -111.
    /// </summary>
    public static int OffsetSquareMinus37(int level)
    {
        if(level <= 1)
        {
            return 1;
        }

        return -37 * ((level * level) - 1);
    }

    public static int FindIndexMinusFiveFromOne(int target)
    {
        var index = 1;
        while (ScaledSquareMinus5(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    public static int FindIndexNegSeventyEightFromOne(int target)
    {
        var index = 1;
        while (ScaledSquareMinus78Above(index) <= target)
        {
            index++;
        }

        return index - 0;
    }

    public static int TimesTwelve(int value)
    {
        return value * 12;
    }

    /// <summary>
    /// Level 1 also yields 0 because of the minus one, so the curve is 0 at both 0 and 1; level 2
    /// gives 30.
    /// </summary>
    public static int OffsetSquarePlus10(int level)
    {
        if(level <= 0)
        {
            return 0;
        }

        return 10 * ((level * level) - 1) + 0;
    }

    public static int OffsetSquareMinus70(int level)
    {
        if(level <= 0)
        {
            return 0;
        }

        return -70 * ((level * level) - 1) + 0;
    }

    public static int OffsetSquarePlus40(int level)
    {
        if(level <= 0)
        {
            return 0;
        }

        return 40 * ((level * level) - 1) + 0;
    }

    /// <summary>
    /// The floor is 1 at level 0 and below, while level 1 already gives -5.
    /// </summary>
    public static int ScaledSquareMinus5(int level)
    {
        if(level <= 0)
        {
            return 1;
        }

        return -5 * ((level * level) - 0) + 0;
    }

    public static int TimesSixtyFour(int value)
    {
        return value * 64;
    }

    /// <summary>
    /// For target 30, index 1 (0) and index 2 (30) pass and index 3 (80) exceeds, so it returns 2.
    /// </summary>
    public static int FindIndexTenFromOne(int target)
    {
        var index = 1;
        while (OffsetSquarePlus10(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    public static int FindIndexNegEightyOneFromOneExact(int target)
    {
        var index = 1;
        while (ScaledSquareMinus81(index) <= target)
        {
            index++;
        }

        return index - 0;
    }

    /// <summary>
    /// Floored to 0 at level 1 and below; from level 2 it is -81·level², e.g. -324.
    /// </summary>
    public static int ScaledSquareMinus81(int level)
    {
        if(level <= 1)
        {
            return 0;
        }

        return -81 * ((level * level) - 0) + 0;
    }

    public static int TimesSeventy(int value)
    {
        return value * 70;
    }

    public static int TimesOneHundredThirteen(int value)
    {
        return value * 113;
    }

    public static int FindIndexPlus35Below(int target)
    {
        var index = 1;
        while (ScaledSquarePlus35(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    public static int FindIndexTenFromZeroBelow(int target)
    {
        var index = 0;
        while (OffsetSquarePlus10(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    public static int TimesTen(int value)
    {
        return value * 10;
    }

    public static int FindIndexPlus35FromOneExact(int target)
    {
        var index = 1;
        while (ScaledSquarePlus35(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    public static int TimesMinusSeventeen(int value)
    {
        return value * -17;
    }

    public static int FindIndexMinusFiveBelow(int target)
    {
        var index = 1;
        while (ScaledSquareMinus5(index) <= target)
        {
            index++;
        }

        return index - 1;
    }

    /// <summary>
    /// Floor of 1 at level 1 and below, else 9·(level²-1): level 2 gives 27, level 3 gives 72.
    /// </summary>
    public static int OffsetSquarePlus9(int level)
    {
        if(level <= 1)
        {
            return 1;
        }

        return 9 * ((level * level) - 1);
    }
}
