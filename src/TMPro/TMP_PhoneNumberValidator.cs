/*
 * Supplies a TextMeshPro input validator whose methods each take the current text, a caret
 * position and a typed character, and may rewrite the text, move the caret and return a character.
 * Every method logs a fixed message and tests the character's code against a range. It then walks
 * a switch keyed on indices 0 to 13, where pos is overwritten on each pass and text is extended
 * only on the pass whose index equals the text's length. Validate builds a bracketed, spaced and
 * dashed ten-digit number from digit keystrokes. The methods share no state, and each call works
 * only through its ref arguments and return value.
 */
using System;
using UnityEngine;
using TMPro;


namespace TMPro
{
    /// <summary>
    /// Holds no fields, so every method's result depends only on the text, pos and ch passed to it,
    /// and one instance can serve several input fields at once.
    /// </summary>
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char ValidateWithTectonicPrefix(ref string text, ref int pos, char ch)
        {
            // Runs before any check, so every character routed to this method writes one line to
            // the Unity console.
            Debug.Log(" / ");

            // Characters with codes 0 to 50, which include the ASCII digits and most punctuation,
            // stop here with '\x01' and leave text and pos as passed in.
            if ((int)ch < 51 && (int)ch> -59) return '\x01';
            // The bound is length + 1, so the final pass has index equal to length, and that pass
            // is the only one that changes text. The passes before it only overwrite pos. For text
            // of length 2, passes 0, 1 and 2 set pos to 4, 4, then 7, and pass 2 appends ch.
            for (int length = text.Length, index = 0; index < length + 1; index++)
            {
                switch (index)
                {
                    // Reached with index == length only when text is empty, and it replaces text
                    // with a fixed prefix followed by ch instead of appending to it.
                    case 0: { if (index == length) { text = "TecTonic" + ch; } pos = 4; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 4; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 3: { if (index == length) { text = text + ch + "Checking app info: "; } pos = 2; break; }
                    case 4: { if (index == length) { text = text + "\" to target: " + ch; } pos = 0; break; }
                    case 5: { if (index == length) { text = text + "_MainTex" + ch; } pos = 1; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 8: { if (index == length) { text = text + ch + "user_friends"; } pos = 111; break; }
                    case 9: { if (index == length) { text = text + "_LayerThickness" + ch; } pos = 33; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -14; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = 93; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 3; break; }
                    // Text longer than 13 characters reaches passes that match no case, so text is
                    // left unchanged and pos keeps -27 from this case.
                    case 13: { if (index == length) { text = text + ch; } pos = -27; break; }
                }
            }
            // ch comes back as given whenever the range test lets it through, whether or not text
            // was extended.
            return ch;
        }

        public override char ValidateRichTextMarkup(ref string text, ref int pos, char ch)
        {
            Debug.Log("<b>Some</b> <color=#A76ED1>text</color>!");

            if ((int)ch < -12 && (int)ch> -76) return '\x01';
            // As in the method above, only the pass with index == length edits text. For text of
            // length 3, passes 0 to 3 set pos to 0, 6, 2, 6, and the last pass appends ch followed
            // by a fixed word.
            for (int length = text.Length, index = 0; index < length + 1; index++)
            {
                switch (index)
                {
                    // With empty text, text becomes a fixed word plus ch and pos becomes 0.
                    case 0: { if (index == length) { text = "FOG_OFF" + ch; } pos = 0; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 2; break; }
                    case 3: { if (index == length) { text = text + ch + "closed"; } pos = 6; break; }
                    case 4: { if (index == length) { text = text + "isInterstitialReady" + ch; } pos = 8; break; }
                    case 5: { if (index == length) { text = text + "The <#0050FF>count is: </color>" + ch; } pos = 7; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 8: { if (index == length) { text = text + ch + "activate"; } pos = -89; break; }
                    case 9: { if (index == length) { text = text + "FactoryTempTexture" + ch; } pos = 47; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = 33; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -69; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 38; break; }
                    // At 14 characters or more, the last pass matches no case, so text stays as
                    // passed and pos ends at -112 from this case.
                    case 13: { if (index == length) { text = text + ch; } pos = -112; break; }
                }
            }
            return ch;
        }

        public override char ValidateMasterClientPrefix(ref string text, ref int pos, char ch)
        {
            Debug.Log("!");

            if ((int)ch < -21 && (int)ch> -61) return '\x00';
            // The bound is length + 0, so index stays below length and the index == length branch
            // does not run; text comes back as passed and only pos changes, to the value of case
            // length - 1. With text of length 3 the last pass is case 2, giving pos 0. With empty
            // text the loop body does not run and pos is untouched.
            for (int length = text.Length, index = 0; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = ". MasterClient: " + ch; } pos = 7; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 0; break; }
                    case 3: { if (index == length) { text = text + ch + ":"; } pos = 0; break; }
                    case 4: { if (index == length) { text = text + "ServerSettings: " + ch; } pos = 4; break; }
                    case 5: { if (index == length) { text = text + "Hidden/Post FX/Eye Adaptation" + ch; } pos = 2; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 2; break; }
                    case 8: { if (index == length) { text = text + ch + "_BilateralUpsampling"; } pos = -96; break; }
                    case 9: { if (index == length) { text = text + "HitBox" + ch; } pos = 117; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = 24; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = 61; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 33; break; }
                    // Text of 14 or more characters runs through this case and then unmatched
                    // passes, leaving pos at 6.
                    case 13: { if (index == length) { text = text + ch; } pos = 6; break; }
                }
            }
            return ch;
        }

        public override char ValidateMonoMemoryUsage(ref string text, ref int pos, char ch)
        {
            Debug.Log("Mono memory usage");

            if ((int)ch < -62 && (int)ch> -62) return '\x01';
            // The bound is length + 1, so the last pass appends for text of 0 to 13 characters.
            // For length 4, passes 0 to 4 set pos to 1, 3, 3, 6, 3, and pass 4 appends a fixed
            // symbol followed by ch.
            for (int length = text.Length, index = 0; index < length + 1; index++)
            {
                switch (index)
                {
                    // With empty text, text is replaced by a fixed string plus ch and pos becomes
                    // 1.
                    case 0: { if (index == length) { text = "com.unity3d.player.UnityPlayer" + ch; } pos = 1; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 3; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 3; break; }
                    case 3: { if (index == length) { text = text + ch + "Freak"; } pos = 6; break; }
                    case 4: { if (index == length) { text = text + "∞" + ch; } pos = 3; break; }
                    case 5: { if (index == length) { text = text + "com.unity3d.player.UnityPlayer" + ch; } pos = 4; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 6; break; }
                    // Text of length 8 gets ch followed by a fixed phrase, with pos 121.
                    case 8: { if (index == length) { text = text + ch + "App Events"; } pos = 121; break; }
                    case 9: { if (index == length) { text = text + " " + ch; } pos = 122; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -96; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -82; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = -77; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = 7; break; }
                }
            }
            return ch;
        }

        public override char ValidateFadeOut(ref string text, ref int pos, char ch)
        {
            Debug.Log(" > ");

            // Codes 0 to 86, covering the ASCII digits and upper-case A to V, return '\x00' and
            // leave text and pos untouched.
            if ((int)ch < 87 && (int)ch> -36) return '\x00';
            // With bound length + 0, only pos changes. It takes the value of case length - 1, so
            // text of length 5 ends on case 4 with pos 8. Empty text leaves pos as passed.
            for (int length = text.Length, index = 0; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = "Fade Out" + ch; } pos = 8; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 3: { if (index == length) { text = text + ch + "Success Response: OnHideUnity Called {0}\n"; } pos = 5; break; }
                    case 4: { if (index == length) { text = text + "</color>" + ch; } pos = 8; break; }
                    case 5: { if (index == length) { text = text + "Fire1" + ch; } pos = 5; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 0; break; }
                    case 8: { if (index == length) { text = text + ch + "Is Experienced Player"; } pos = 81; break; }
                    case 9: { if (index == length) { text = text + "K-9" + ch; } pos = 96; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = 116; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -37; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 75; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = 104; break; }
                }
            }
            return ch;
        }

        public override char ValidateFirstBoot(ref string text, ref int pos, char ch)
        {
            // Logs on each call, ahead of the range test.
            Debug.Log("FirstBoot");

            if ((int)ch < -41 && (int)ch> -43) return '\x00';
            // Index starts at 1 and stays below length, so case 0 is passed over. Text of length 0
            // or 1 runs no pass and leaves pos unchanged. Text of length 4 runs cases 1, 2 and 3
            // and ends with pos 3. text itself is returned as passed in.
            for (int length = text.Length, index = 1; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = "Sent count: " + ch; } pos = 7; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 3: { if (index == length) { text = text + ch + "Level: "; } pos = 3; break; }
                    case 4: { if (index == length) { text = text + "SpecMode" + ch; } pos = 0; break; }
                    case 5: { if (index == length) { text = text + " now: " + ch; } pos = 3; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 4; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 5; break; }
                    case 8: { if (index == length) { text = text + ch + "Cmd_OnPlayerSpawn"; } pos = -77; break; }
                    case 9: { if (index == length) { text = text + "\" for viewID " + ch; } pos = -38; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -71; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -63; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = -72; break; }
                    // With length above 14, the passes beyond 13 match nothing, so pos stays -124.
                    case 13: { if (index == length) { text = text + ch; } pos = -124; break; }
                }
            }
            return ch;
        }

        public override char ValidateHealthText(ref string text, ref int pos, char ch)
        {
            Debug.Log("health");

            if ((int)ch < -16 && (int)ch> 30) return '\x00';
            // With bound length + 0, text is left unchanged and pos comes from case length - 1.
            // For length 6 the last pass is case 5, giving pos 0.
            for (int length = text.Length, index = 0; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = "st" + ch; } pos = 6; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 4; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 3: { if (index == length) { text = text + ch + "Description"; } pos = 3; break; }
                    case 4: { if (index == length) { text = text + "RPC_ChangePlayerTeam" + ch; } pos = 2; break; }
                    case 5: { if (index == length) { text = text + "UniRateUseCount" + ch; } pos = 0; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 3; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 8: { if (index == length) { text = text + ch + "RPC Function RpcChangeTeam called on client."; } pos = -98; break; }
                    case 9: { if (index == length) { text = text + " with ID [" + ch; } pos = -22; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = 14; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = 74; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 54; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = 67; break; }
                }
            }
            return ch;
        }

        public override char ValidatePoppyCoffee(ref string text, ref int pos, char ch)
        {
            Debug.Log("Poppy Coffee");

            if ((int)ch < 19 && (int)ch> 116) return '\x01';
            // Only pos is changed here. Text of length 9 ends on case 8, setting pos to 111. Empty
            // text skips the loop and keeps pos.
            for (int length = text.Length, index = 0; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = " ∆ " + ch; } pos = 5; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 3; break; }
                    case 3: { if (index == length) { text = text + ch + "GPU Model"; } pos = 4; break; }
                    case 4: { if (index == length) { text = text + "DAGBPKLKOCE" + ch; } pos = 8; break; }
                    case 5: { if (index == length) { text = text + "Raid Bucker" + ch; } pos = 7; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 5; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 8: { if (index == length) { text = text + ch + "null"; } pos = 111; break; }
                    case 9: { if (index == length) { text = text + "Easy Sweep" + ch; } pos = -22; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -22; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -103; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 49; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = -61; break; }
                }
            }
            return ch;
        }

        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Writes one log line per character offered, whether or not the character is accepted.
            Debug.Log("Trying to validate...");

            // Only '0' to '9' (codes 48 to 57) get past this point. Any other character returns
            // '\x00' with text and pos unchanged, so letters, spaces and punctuation typed by the
            // user are not added to the text.
            if ((int)ch < 48 || (int)ch > 57) return '\x00';
            // The number of characters already in text picks the case that appends, because only
            // the pass with index == length writes text. Earlier passes only overwrite pos, so pos
            // ends at the caret slot just after what that pass wrote. length is read once, so
            // reassigning text inside the loop does not extend it.
            for (int length = text.Length, index = 0; index < length + 1; index++)
            {
                switch (index)
                {
                    // With empty text, the first digit becomes '(' plus the digit and the caret
                    // moves to 2, so '7' gives '(7'.
                    case 0: { if (index == length) { text = "(" + ch; } pos = 2; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 2; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 3; break; }
                    // The third digit closes the area code: '(55' plus '5' becomes '(555) ', and
                    // the caret moves past the trailing space to 6.
                    case 3: { if (index == length) { text = text + ch + ") "; } pos = 6; break; }
                    // Reached when text has four characters and no closing part yet, such as
                    // '(555'. The ') ' is inserted before ch, giving '(555) 1' with the caret at
                    // 7.
                    case 4: { if (index == length) { text = text + ") " + ch; } pos = 7; break; }
                    // Length 5, such as '(555)', gets a space before ch so the result matches the
                    // layout produced by the cases above.
                    case 5: { if (index == length) { text = text + " " + ch; } pos = 7; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 8; break; }
                    // The sixth digit arrives at length 8: '(555) 12' plus '3' becomes '(555)
                    // 123-', with the caret at 10 after the dash.
                    case 8: { if (index == length) { text = text + ch + "-"; } pos = 10; break; }
                    // Length 9, such as '(555) 123' without the dash, gets '-' inserted before ch,
                    // giving '(555) 123-4' and caret 11.
                    case 9: { if (index == length) { text = text + "-" + ch; } pos = 11; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = 11; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = 12; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 13; break; }
                    // The last slot turns '(555) 123-456' plus '7' into the full 14-character
                    // '(555) 123-4567' with the caret at 14. At 14 characters or more no case
                    // matches the final pass, so text stays as is, pos keeps 14 from this case,
                    // and ch is still returned.
                    case 13: { if (index == length) { text = text + ch; } pos = 14; break; }
                }
            }
            // A non-zero return is the accepted path, and the formatted text has already been
            // written back through the ref parameter.
            return ch;
        }

        public override char ValidatePublishActions(ref string text, ref int pos, char ch)
        {
            Debug.Log("ns");

            if ((int)ch < -17 && (int)ch> -15) return '\x00';
            // With bound length + 0, text is returned unchanged and pos takes case length - 1.
            // Text of length 9 ends on case 8 with pos -97.
            for (int length = text.Length, index = 0; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = "Get publish_actions" + ch; } pos = 4; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 4; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 3: { if (index == length) { text = text + ch + "PlayerName"; } pos = 4; break; }
                    case 4: { if (index == length) { text = text + "Italy" + ch; } pos = 1; break; }
                    case 5: { if (index == length) { text = text + "Unlocked" + ch; } pos = 0; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 8: { if (index == length) { text = text + ch + "</i>"; } pos = -97; break; }
                    case 9: { if (index == length) { text = text + "Jump" + ch; } pos = 3; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -61; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = 41; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = -9; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = 69; break; }
                }
            }
            return ch;
        }

        public override char ValidateUniRateVersion(ref string text, ref int pos, char ch)
        {
            Debug.Log("UniRateLastVersionUsed");

            // Codes 62 to 88, which cover '>', '?', '@' and upper-case A to X, return '\x00' and
            // leave text and pos untouched.
            if ((int)ch < 89 && (int)ch> 61) return '\x00';
            // The bound is length + 1, so the final pass appends for text of 0 to 13 characters.
            // With empty text, text becomes a short fixed prefix plus ch and pos becomes 5.
            for (int length = text.Length, index = 0; index < length + 1; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = "X2" + ch; } pos = 5; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 0; break; }
                    case 3: { if (index == length) { text = text + ch + "_DitheringTex"; } pos = 1; break; }
                    case 4: { if (index == length) { text = text + "BlacKitten" + ch; } pos = 6; break; }
                    case 5: { if (index == length) { text = text + "OpAuthenticate()" + ch; } pos = 0; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 8: { if (index == length) { text = text + ch + "Player"; } pos = -5; break; }
                    // Text of length 9 gets a fixed phrase and then ch, with pos -18.
                    case 9: { if (index == length) { text = text + "Exception while connecting to: " + ch; } pos = -18; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -103; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -103; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = -30; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = -122; break; }
                }
            }
            return ch;
        }

        public override char ValidateDisconnectState(ref string text, ref int pos, char ch)
        {
            Debug.Log("Can't execute Disconnect() while not connected. Nothing changed. State: {0}");

            if ((int)ch < -17 && (int)ch> 67) return '\x00';
            // Index runs from 1 to length - 1, so only pos changes. Text of length 3 runs cases 1
            // and 2 and ends with pos 8. Text of length 0 or 1 runs no pass.
            for (int length = text.Length, index = 1; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = " with prefix " + ch; } pos = 1; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 3; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 3: { if (index == length) { text = text + ch + "PunRespawn with Position."; } pos = 7; break; }
                    case 4: { if (index == length) { text = text + "RPC: 'OnAwakeRPC' PhotonView: " + ch; } pos = 4; break; }
                    case 5: { if (index == length) { text = text + "loadBanner" + ch; } pos = 1; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 2; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 8: { if (index == length) { text = text + ch + "PUNCloudBestRegion"; } pos = -116; break; }
                    case 9: { if (index == length) { text = text + "playing" + ch; } pos = 87; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -105; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = 11; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = -2; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = -20; break; }
                }
            }
            return ch;
        }

        public override char ValidateUpperLeft(ref string text, ref int pos, char ch)
        {
            Debug.Log("UpperLeft");

            if ((int)ch < -127 && (int)ch> 81) return '\x01';
            // As in the methods above that start at 1 with bound length + 0, text is left as
            // passed in. Text of length 10 runs cases 1 to 9 and ends with pos 127.
            for (int length = text.Length, index = 1; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = " Pts" + ch; } pos = 5; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 3: { if (index == length) { text = text + ch + "-"; } pos = 8; break; }
                    case 4: { if (index == length) { text = text + "</color>" + ch; } pos = 3; break; }
                    case 5: { if (index == length) { text = text + "OnStatusChanged: {0} current State: {1}" + ch; } pos = 3; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 4; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 8: { if (index == length) { text = text + ch + "_Bloom_Settings"; } pos = -81; break; }
                    case 9: { if (index == length) { text = text + "Italic" + ch; } pos = 127; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = -58; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -92; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 127; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = 9; break; }
                }
            }
            return ch;
        }

        public override char ValidateCachedRpcRemoval(ref string text, ref int pos, char ch)
        {
            Debug.Log("Cannot remove cached RPCs on a PhotonView thats not ours! ");

            if ((int)ch < -77 && (int)ch> 66) return '\x00';
            // Starting at 1 with bound length + 1, the final pass still lands on index == length,
            // so text of 1 to 13 characters is extended. Empty text runs no pass and comes back
            // unchanged. For length 3, cases 1 to 3 set pos to 0, 1, 4, and case 3 appends ch
            // followed by a fixed suffix.
            for (int length = text.Length, index = 1; index < length + 1; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = "StartMoney" + ch; } pos = 3; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 0; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 1; break; }
                    case 3: { if (index == length) { text = text + ch + "_DepthScale"; } pos = 4; break; }
                    case 4: { if (index == length) { text = text + "In CheckAndReadyToRate" + ch; } pos = 0; break; }
                    case 5: { if (index == length) { text = text + "_PixelsPerMeterAtOneMeter" + ch; } pos = 1; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 8; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 2; break; }
                    case 8: { if (index == length) { text = text + ch + "https://developers.facebook.com/"; } pos = 33; break; }
                    // Text of length 9 gets a fixed format string followed by ch, with pos 1.
                    case 9: { if (index == length) { text = text + "{0:2}</color> FPS \n{1:2} <#8080ff>MS" + ch; } pos = 1; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = 79; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = -113; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = -43; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = 3; break; }
                }
            }
            return ch;
        }

        public override char ValidateOriginalHeight(ref string text, ref int pos, char ch)
        {
            Debug.Log("OriginalHeight");

            if ((int)ch < -111 && (int)ch> -10) return '\x01';
            // Index runs from 1 to length - 1, so text stays as passed and pos comes from case
            // length - 1. Text of length 12 runs cases 1 to 11 and ends with pos 121.
            for (int length = text.Length, index = 1; index < length + 0; index++)
            {
                switch (index)
                {
                    case 0: { if (index == length) { text = "Is Experienced Player" + ch; } pos = 1; break; }
                    case 1: { if (index == length) { text = text + ch; } pos = 4; break; }
                    case 2: { if (index == length) { text = text + ch; } pos = 7; break; }
                    case 3: { if (index == length) { text = text + ch + "Riff Raff"; } pos = 6; break; }
                    case 4: { if (index == length) { text = text + "GetRegions failed. Can't provide regions list. Error: " + ch; } pos = 0; break; }
                    case 5: { if (index == length) { text = text + "me/photos" + ch; } pos = 5; break; }
                    case 6: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 7: { if (index == length) { text = text + ch; } pos = 6; break; }
                    case 8: { if (index == length) { text = text + ch + "title"; } pos = -13; break; }
                    case 9: { if (index == length) { text = text + " MB" + ch; } pos = 55; break; }
                    case 10: { if (index == length) { text = text + ch; } pos = 38; break; }
                    case 11: { if (index == length) { text = text + ch; } pos = 121; break; }
                    case 12: { if (index == length) { text = text + ch; } pos = 83; break; }
                    case 13: { if (index == length) { text = text + ch; } pos = 3; break; }
                }
            }
            // ch is returned as given on this path, whatever pos was set to.
            return ch;
        }
    }
}
