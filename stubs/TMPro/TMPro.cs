// Stand-in for TextMesh Pro (TMPro): the UI text keeps what scripts set and draws nothing; the input
// validator base holds Validate and the other checks that the project's validators override.
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// The real TextAlignmentOptions has many more members, and their values combine horizontal and
    /// vertical flags (TopLeft is 257), so a value stored as a number here does not match the real
    /// enum.
    /// </summary>
    public enum TextAlignmentOptions { TopLeft, TopRight, BottomLeft, BottomRight }

    public class TMP_FontAsset : ScriptableObject
    {
    }

    public class TextMeshProUGUI : Graphic
    {
        public string text { get; set; } = "";

        public TMP_FontAsset font { get; set; }

        public Material fontSharedMaterial { get; set; }

        public bool enableWordWrapping { get; set; } = true;

        public float fontSize { get; set; } = 36f;

        public bool isOverlay { get; set; }

        public TextAlignmentOptions alignment { get; set; }

        /// <summary>Sets the text with {0} and {1} replaced by the values; {n:d} shows d decimals.</summary>
        public void SetText(string format, float arg0, float arg1)
        {
            float[] args = { arg0, arg1 };
            text = Regex.Replace(format, @"\{([01])(?::(\d))?\}", m =>
                args[m.Groups[1].Value[0] - '0'].ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "0"), CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Checks one typed character: returns the character to insert, or 0 to refuse it.</summary>
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);

        /// <summary>
        /// The real TMP_InputValidator declares only the abstract Validate. These virtual checks
        /// exist only in this stub, and each one accepts the character by returning it unchanged.
        /// </summary>
        public virtual char AcceptBackslashToSpaceAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char AcceptEqualsToLowercaseAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char AcceptLowCharAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char AcceptLowercaseTailAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char AcceptMidCharAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char AcceptMixedRangeAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char AcceptNegativeRangeAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char AcceptQuoteRangeAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateCachedRpcRemoval(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateDisconnectState(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateFadeOut(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateFirstBoot(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateHealthText(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateLetterNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateLowRangeNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateLowercaseNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateMasterClientPrefix(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateMidRangeNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateMonoMemoryUsage(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateNegativeRangeNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateOriginalHeight(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidatePoppyCoffee(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidatePublishActions(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateQuoteRangeNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateRichTextMarkup(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateSequenceNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateSymbolNoAdvance(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateUniRateVersion(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateUpperLeft(ref string text, ref int pos, char ch) { return ch; }
        public virtual char ValidateWithTectonicPrefix(ref string text, ref int pos, char ch) { return ch; }
    }
}
