using UnityEngine;

public class SetupGUIStyles : MonoBehaviour
{
    /// <summary>
    /// Read for its font and its label, button, box and scroll view styles, so it must be assigned
    /// before Awake runs or those reads throw.
    /// </summary>
    public GUISkin guiSkin;
    public Font KillFont;
    public Texture2D closeIcon;
    public Texture2D closeIconHover;

    /// <summary>
    /// Runs once when the object loads, before any Start, so UI code reading these shared styles
    /// later finds them set; each run overwrites earlier values.
    /// </summary>
    void Awake()
    {
        PlayerPrefsStore.UiFont = this.KillFont;
        PlayerPrefsStore.UiSkin = this.guiSkin;
        // Header, button, label, toggle, slider and text-field styles are changed in place rather
        // than created, so PlayerPrefsStore must already hold instances of them.
        PlayerPrefsStore.HeaderStyle.font = this.guiSkin.font;
        PlayerPrefsStore.HeaderStyle.normal.textColor = Color.white;
        PlayerPrefsStore.HeaderStyle.alignment = TextAnchor.MiddleCenter;
        PlayerPrefsStore.HeaderStyle.fontSize = 0x23;
        // Only backgrounds are set, so the button shows the close icon and swaps to the hover icon
        // under the mouse.
        PlayerPrefsStore.ButtonStyle.normal.background = this.closeIcon;
        PlayerPrefsStore.ButtonStyle.hover.background = this.closeIconHover;
        PlayerPrefsStore.LabelStyle.font = this.guiSkin.font;
        PlayerPrefsStore.LabelStyle.normal.textColor = Color.white;
        PlayerPrefsStore.LabelStyle.alignment = TextAnchor.MiddleLeft;
        PlayerPrefsStore.LabelStyle.fontSize = this.guiSkin.label.fontSize;
        PlayerPrefsStore.LabelStyle.normal.background = this.guiSkin.scrollView.normal.background;
        PlayerPrefsStore.LabelStyle.padding = new RectOffset(7, 7, 7, 7);
        PlayerPrefsStore.TooltipStyle.font = this.guiSkin.font;
        PlayerPrefsStore.TooltipStyle = new GUIStyle(this.guiSkin.label);
        PlayerPrefsStore.TooltipStyle.alignment = TextAnchor.MiddleCenter;
        PlayerPrefsStore.ToggleStyle.font = this.guiSkin.font;
        PlayerPrefsStore.ToggleStyle.normal.textColor = Color.white;
        PlayerPrefsStore.ToggleStyle.fontSize = 0x16;
        PlayerPrefsStore.ToggleStyle.alignment = TextAnchor.UpperCenter;
        PlayerPrefsStore.SliderStyle.normal.textColor = Color.white;
        PlayerPrefsStore.SliderStyle.normal.background = this.guiSkin.box.normal.background;
        PlayerPrefsStore.SliderStyle.fontSize = 15;
        PlayerPrefsStore.SliderStyle.alignment = TextAnchor.UpperCenter;
        PlayerPrefsStore.SliderStyle.padding = new RectOffset(15, 15, 15, 15);
        PlayerPrefsStore.TextFieldStyle.font = this.guiSkin.font;
        PlayerPrefsStore.TextFieldStyle.normal.textColor = Color.white;
        PlayerPrefsStore.TextFieldStyle.fontSize = 0x16;
        PlayerPrefsStore.TextFieldStyle.alignment = TextAnchor.LowerLeft;
        // Copied after the text-field style is finished, so it inherits its font, white text and
        // size 22, differing only in right alignment.
        PlayerPrefsStore.ScoreStyle = new GUIStyle(PlayerPrefsStore.TextFieldStyle);
        PlayerPrefsStore.ScoreStyle.alignment = TextAnchor.LowerRight;
        // Menu, footer and window styles start as copies of skin styles and keep the skin's
        // settings except those changed below.
        PlayerPrefsStore.MenuStyle = new GUIStyle(this.guiSkin.label);
        PlayerPrefsStore.MenuStyle.alignment = TextAnchor.MiddleCenter;
        PlayerPrefsStore.FooterStyle = new GUIStyle(this.guiSkin.button);
        PlayerPrefsStore.FooterStyle.alignment = TextAnchor.MiddleLeft;
        PlayerPrefsStore.FooterStyle.padding = new RectOffset(7, 7, 7, 7);
        PlayerPrefsStore.WindowStyle = new GUIStyle(this.guiSkin.label);
        PlayerPrefsStore.WindowStyle.alignment = TextAnchor.UpperRight;
    }
}
