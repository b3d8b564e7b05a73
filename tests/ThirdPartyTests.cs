using System.Collections.Generic;
using System.Linq;
using DalroNix;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ThirdPartyTests : Stage
{
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }

    [Fact]
    public void PingWarningBlinksToMinAlphaUntilDisconnectStopsIt()
    {
        var settings = new PingCheckerSettings();
        Set(settings, "_warningColor", new Color(1f, 0f, 0f, 1f));
        Set(settings, "_minAlpha", 0.2f);
        Set(settings, "_blinkTime", 1f);
        Set(settings, "_disconnectColor", Color.black);
        var go = new GameObject("Ping");
        go.SetActive(false);
        var image = go.AddComponent<Image>();
        Set(go.AddComponent<PingIndicator>(), "_settings", settings);
        go.SetActive(true);

        MessageBus.Publish(new Prototype());
        var alphas = new List<float>();
        for (int i = 0; i < 45; i++)
        {
            Engine.RunFrame();
            alphas.Add(image.color.a);
        }
        Assert.True(image.enabled);
        Assert.InRange(alphas.Min(), 0.2f, 0.21f);
        Assert.True(alphas[44] > 0.3f, "the blink restarts from the warning colour");

        MessageBus.Publish(new Measurement());
        Engine.RunFrames(10);
        Assert.Equal(Color.black, image.color);
    }

    [Fact]
    public void ChangingTheLanguageLocalizesAgainThroughTheCallback()
    {
        var label = new GameObject("Label");
        var text = label.AddComponent<Text>();
        var localize = label.AddComponent<Localize>();
        localize.LocalizeCallBack.Target = label.AddComponent<CallbackNotification>();
        localize.LocalizeCallBack.MethodName = "OnModifyLocalization";
        localize.Term = "Team {PLAYER_COLOR}";
        var changer = new GameObject("Languages").AddComponent<Example_ChangeLanguage>();

        changer.SetLanguage_French();
        Assert.Equal("French", LocalizationManager.CurrentLanguage);
        Assert.Equal("Team Color/Red", text.text);

        changer.SetLanguage_Spanish();
        Assert.Equal("French", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void DigitValidatorWritesDigitsAndRefusesLetters()
    {
        var validator = new TMP_DigitValidator();
        string text = "123";
        int pos = 3;
        Assert.Equal('7', validator.Validate(ref text, ref pos, '7'));
        Assert.Equal(("1237", 4), (text, pos));
        Assert.Equal('\0', validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal(("1237", 4), (text, pos));
    }

    [Fact]
    public void FrameRateCounterWakesWithItsOverlayText()
    {
        var counter = new GameObject("Counter").AddComponent<TMPro.Examples.TMP_UiFrameRateCounter>();
        Engine.RunFrame();
        Assert.NotNull(counter.GetComponentInChildren<TextMeshProUGUI>().fontSharedMaterial);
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

        text = "(555";
        validator.Validate(ref text, ref pos, '1');
        Assert.Equal("(555) 1", text);
        Assert.Equal(7, pos);
    }

    [Theory]
    [InlineData(false, 100UL, IntegerKind.Int8)]
    [InlineData(false, 200UL, IntegerKind.UInt8)]
    [InlineData(false, 70000UL, IntegerKind.Int32)]
    [InlineData(false, ulong.MaxValue, IntegerKind.UInt64)]
    [InlineData(true, 1UL, IntegerKind.Int8)]
    public void JsonIntegerTakesTheNarrowestKind(bool negative, ulong magnitude, IntegerKind kind)
    {
        Assert.Equal(kind, JsonValue.FromNumber(negative, false, false, magnitude, 0, 0, 0).IntegerType);
    }

    [Fact]
    public void JsonValuesCompareByKindAndContent()
    {
        JsonValue one = JsonValue.FromNumber(false, false, false, 1, 0, 0, 0);
        Assert.NotEqual(one, JsonValue.FromNumber(false, true, false, 1, 0, 0, 0));
        Assert.Equal(-1250d, JsonValue.FromNumber(true, true, false, 12, 5, 1, 2).AsDouble);
        var a = JsonValue.FromObject(new Dictionary<string, JsonValue> { { "x", one }, { "y", JsonValue.FromString("s") } });
        var b = JsonValue.FromObject(new Dictionary<string, JsonValue> { { "y", JsonValue.FromString("s") }, { "x", JsonValue.FromNumber(false, false, false, 1, 0, 0, 0) } });
        Assert.Equal(a, b);
    }
}
