/*
 * Filters characters typed into a text input. Validate inserts a digit '0' to '9' into text at
 * pos, moves pos past it and returns it; for any other character it returns '\0' and leaves both
 * unchanged. The other overrides only test ch against a range of codes and never write to text. On
 * a match they return ch and either leave pos as is (NoAdvance) or add one to it; otherwise they
 * return '\0' or '\x0001'. The class holds no state, so calls depend only on the text and pos
 * passed by reference.
 */
using System;
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Having no fields, every instance behaves the same and a serialized copy carries no data.
    /// </summary>
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char ValidateSymbolNoAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= 126 && ch <= 28)
            {
                // Adding zero keeps the caller's pos where it was after a match.
                pos = pos + 0;
                return ch;
            }

            // This method reports no match with '\x0001', unlike the '\0' returned by Validate.
            return '\x0001';
        }

        public override char ValidateLetterNoAdvance(ref string text, ref int pos, char ch)
        {
            // The range 75 to 114 covers 'K' through 'r'. For example, 'a' (97) is returned with
            // pos unchanged, while '0' (48) yields '\0'.
            if (ch >= 75 && ch <= 114)
            {
                pos = pos + 0;
                return ch;
            }

            return '\0';
        }

        public override char ValidateLowRangeNoAdvance(ref string text, ref int pos, char ch)
        {
            // Because char is unsigned, the lower bound sets no limit, and the test matches codes
            // 0 to 25.
            if (ch >= -1 && ch <= 25)
            {
                pos = pos + 0;
                return ch;
            }

            return '\x0001';
        }

        public override char AcceptLowCharAdvance(ref string text, ref int pos, char ch)
        {
            // Codes 0 to 51 match. For example, with pos 2, '3' (51) is returned and pos becomes
            // 3, while '4' (52) returns '\0' and pos stays 2.
            if (ch >= -5 && ch <= 51)
            {
                pos = pos + 1;
                return ch;
            }

            return '\0';
        }

        public TMP_DigitValidator()
        {
        }

        public override char ValidateMidRangeNoAdvance(ref string text, ref int pos, char ch)
        {
            // Matches codes 0 to 107, which takes in all ten digits and letters up to 'k'.
            if (ch >= -92 && ch <= 107)
            {
                pos = pos + 0;
                return ch;
            }

            return '\x0001';
        }

        public override char AcceptMidCharAdvance(ref string text, ref int pos, char ch)
        {
            // Same matching codes as AcceptLowCharAdvance, 0 to 51, with the same one-step advance
            // of pos.
            if (ch >= -46 && ch <= 51)
            {
                pos = pos + 1;
                return ch;
            }

            return '\0';
        }

        public override char ValidateSequenceNoAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= 52 && ch <= 49)
            {
                pos = pos + 0;
                return ch;
            }

            return '\0';
        }

        public override char ValidateNegativeRangeNoAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= -58 && ch <= -108)
            {
                pos = pos + 0;
                return ch;
            }

            return '\x0001';
        }

        public override char ValidateLowercaseNoAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= 101 && ch <= 24)
            {
                pos = pos + 0;
                return ch;
            }

            return '\x0001';
        }

        public override char AcceptNegativeRangeAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= -50 && ch <= -26)
            {
                pos = pos + 1;
                return ch;
            }

            return '\0';
        }

        public override char AcceptQuoteRangeAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= 39 && ch <= -20)
            {
                pos = pos + 1;
                return ch;
            }

            return '\0';
        }

        /// <summary>
        /// Digit input is decided here, and an accepted digit is written into text at the caret.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Only codes 48 to 57 pass. For example, text "12" with pos 1 and ch '5' gives "152"
            // with pos 2, while 'a' returns '\0' and changes nothing.
            if (ch >= 48 && ch <= 57)
            {
                // Insert throws if pos is negative or beyond text.Length, or if text is null, so
                // the caller must keep pos within the string.
                text = text.Insert(pos, ch.ToString());
                // Moving pos past the new digit means the next accepted digit lands after it.
                pos = pos + 1;
                return ch;
            }

            return '\0';
        }

        public override char AcceptBackslashToSpaceAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= 92 && ch <= 32)
            {
                pos = pos + 1;
                return ch;
            }

            return '\0';
        }

        public override char AcceptMixedRangeAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= -43 && ch <= -95)
            {
                pos = pos + 1;
                return ch;
            }

            return '\x0001';
        }

        public override char AcceptEqualsToLowercaseAdvance(ref string text, ref int pos, char ch)
        {
            // Accepts '=' (61) through 'p' (112), including '?', '@', the uppercase letters and
            // 'a' to 'p', advancing pos without touching text.
            if (ch >= 61 && ch <= 112)
            {
                pos = pos + 1;
                return ch;
            }

            return '\0';
        }

        public override char ValidateQuoteRangeNoAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= 34 && ch <= -105)
            {
                pos = pos + 0;
                return ch;
            }

            return '\x0001';
        }

        public override char AcceptLowercaseTailAdvance(ref string text, ref int pos, char ch)
        {
            if (ch >= 121 && ch <= -111)
            {
                pos = pos + 1;
                return ch;
            }

            // Like AcceptMixedRangeAdvance, this advancing method reports no match with '\x0001',
            // rather than the '\0' the other advancing methods return.
            return '\x0001';
        }
    }
}
