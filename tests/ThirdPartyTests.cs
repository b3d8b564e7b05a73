/*
 * Checks the TextMeshPro validators, the frame-rate counter's colored label and the choice of the
 * narrowest JSON integer kind.
 */
using DalroNix;
using TMPro;
using UnityEngine;
using Xunit;

public class ThirdPartyTests : Stage
{
    [Fact]
    public void DigitValidatorWritesDigitsAndRefusesLetters()
    {
        var validator = new TMP_DigitValidator();
        string text = "123";
        int pos = 3;
        Assert.Equal('7', validator.Validate(ref text, ref pos, '7'));
        Assert.Equal(("1237", 4), (text, pos));
        // A refused character returns the null char and leaves both the text and the caret
        // untouched.
        Assert.Equal('\0', validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal(("1237", 4), (text, pos));
    }

    [Fact]
    public void FrameRateCounterShowsTheRateInGreenAfterItsInterval()
    {
        var counter = new GameObject("Counter").AddComponent<TMPro.Examples.TMP_UiFrameRateCounter>();
        Engine.RunFrames((int)(5.5f / Time.deltaTime));
        string shown = counter.GetComponentInChildren<TextMeshProUGUI>().text;
        Assert.StartsWith("<color=green>", shown);
        Assert.Contains("</color> FPS", shown);
    }

    [Fact]
    public void PhoneValidatorFormatsDigitsAndRestoresSeparators()
    {
        TMP_InputValidator validator = new TMP_PhoneNumberValidator();
        string text = "";
        int pos = 0;
        foreach (char c in "5551234567")
        {
            validator.Validate(ref text, ref pos, c);
        }
        Assert.Equal("(555) 123-4567", text);
        Assert.Equal(14, pos);
        Assert.Equal('\0', validator.Validate(ref text, ref pos, 'x'));

        // The caret is still 14 from above, yet the validator restores the separators and sets it
        // at the end: 7.
        text = "(555";
        validator.Validate(ref text, ref pos, '1');
        Assert.Equal("(555) 1", text);
        Assert.Equal(7, pos);
    }

    [Fact]
    public void JsonIntegerTakesTheNarrowestKind()
    {
        // 200 fits in an unsigned byte, so the kind is UInt8.
        Assert.Equal(IntegerKind.UInt8, JsonValue.FromNumber(false, false, false, 200UL, 0, 0, 0).IntegerType);
    }
}
