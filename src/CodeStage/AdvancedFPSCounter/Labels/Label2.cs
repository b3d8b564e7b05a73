/*
 * Maintains one on-screen text label made of Unity UI objects. Callers append text to TextBuilder,
 * set IsDirty and call one of the Commit methods. On first use that method builds a container with
 * a size fitter and horizontal layout group plus a child Text, then pushes the text and empties
 * the builder. A commit with an empty builder destroys the label, and the next non-empty commit
 * rebuilds it, so uiText being null is the test for whether the UI is live. Style setters store
 * values in fields and re-sync the matching component, or leave them for the next build when no UI
 * exists.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
namespace CodeStage.AdvancedFPSCounter.Labels {
    /// <summary>
    /// Per-label state plus its Unity UI objects. The constructor creates nothing in the scene;
    /// objects appear only when a Commit method finds text in the builder.
    /// </summary>
    internal class Label2 {
    /// <summary>
    /// The container is parented under this object and copies its layer and tag at build time.
    /// </summary>
    internal GameObject ParentObject;
    /// <summary>
    /// Drives the offset sign flips, the RectTransform anchors and pivot, the text alignment and
    /// the container's name.
    /// </summary>
    internal LabelAnchor Anchor;
    /// <summary>
    /// Text staged for the next commit, emptied by every commit that had text. The dispose-style
    /// methods set it to null, after which any Commit or teardown call would fail when it reads
    /// Length.
    /// </summary>
    internal StringBuilder TextBuilder;
    /// <summary>
    /// A commit copies TextBuilder into the Text only while this is true. A commit with text but
    /// the flag false discards the text and leaves the previous string on screen.
    /// </summary>
    internal bool IsDirty;
    /// <summary>
    /// Root of the label hierarchy, holding the RectTransform, size fitter, layout group and
    /// optional background Image. Destroying it also removes the child text object.
    /// </summary>
    GameObject container;
    RectTransform containerTransform;
    /// <summary>
    /// Sizes the container from its content, so the background Image follows the text plus padding.
    /// </summary>
    ContentSizeFitter sizeFitter;
    /// <summary>
    /// Its padding is the background margin. All four sides are always written together, which lets
    /// the sync code compare bottom alone.
    /// </summary>
    HorizontalLayoutGroup layoutGroup;
    /// <summary>
    /// Child object carrying the Text component and any Shadow or Outline effect.
    /// </summary>
    GameObject uiTextObject;
    /// <summary>
    /// Non-null exactly while the UI is built. The Commit methods rebuild when it is null, and each
    /// style helper returns early on null.
    /// </summary>
    Text uiText;
    /// <summary>
    /// Exists only while the label is built and background.IsActive is true.
    /// </summary>
    Image backgroundImage;
    Outline outlineComponent;
    Shadow shadowComponent;
    /// <summary>
    /// Null means use a built-in fallback. The font helpers replace null with the loaded font, so
    /// it stays set after the first build.
    /// </summary>
    Font font;
    int fontSize;
    float lineSpacing;
    /// <summary>
    /// Holds the offset after the anchor-dependent sign flip, ready for anchoredPosition. It must
    /// be rebuilt from a raw offset before each flip, because flipping twice restores the original
    /// signs.
    /// </summary>
    Vector2 pixelOffset;
    /// <summary>
    /// Tint is the Image colour and IsActive toggles the Image. Order is used as the padding in
    /// pixels on every side.
    /// </summary>
    readonly ColorPoint background;
    /// <summary>
    /// Tint becomes the Shadow effectColor, Position its effectDistance, and IsActive adds or
    /// removes the component.
    /// </summary>
    readonly ColorPoint shadow;
    /// <summary>
    /// Same mapping as shadow, applied to the Outline component.
    /// </summary>
    readonly ColorPoint outline;
    /// <summary>
    /// Brings the background Image in line with background: adds it when enabled and missing,
    /// destroys it when disabled, then copies colour and padding. Each write is guarded by a
    /// comparison, so repeated calls with unchanged values change nothing.
    /// </summary>
    void ApplyBackground() {
    if (uiText == null) return;
    if ( background.IsActive && !backgroundImage ) {
    backgroundImage = container.AddComponent<Image>();
    }
    if ( !background.IsActive && backgroundImage ) {
    UnityEngine.Object.Destroy( backgroundImage );
    backgroundImage = null;
    }
    if ( backgroundImage != null ) {
    if ( backgroundImage.color != background.Tint ) backgroundImage.color = background.Tint;
    // Example: Order 4 sets padding 4 on each side. Only bottom is checked because the four sides
    // are always written together.
    if ( layoutGroup.padding.bottom != background.Order ) {
    layoutGroup.padding.top = background.Order;
    layoutGroup.padding.left = background.Order;
    layoutGroup.padding.right = background.Order;
    layoutGroup.padding.bottom = background.Order;
    // Runs the layout group's horizontal pass right after the padding change, so the text is
    // placed inside the new margin.
    layoutGroup.SetLayoutHorizontal();
    }
    }
    }
    /// <summary>
    /// Stores the flag. If the label is built, UpdateShadow adds or removes the Shadow; otherwise
    /// the flag applies at the next build.
    /// </summary>
    internal void SetShadowEnabled( bool isActive ) {
    shadow.IsActive = isActive;
    UpdateShadow();
    }
    /// <summary>
    /// Stores the outline offset, which ApplyOutline copies into effectDistance when the label
    /// exists.
    /// </summary>
    internal void SetOutlineDistance( Vector2 position ) {
    outline.Position = position;
    ApplyOutline();
    }
    /// <summary>
    /// A null font is accepted. With a live label, ApplyFont swaps in its built-in fallback;
    /// without one, font stays null until a build runs a font helper.
    /// </summary>
    internal void SetFont( Font newFont ) {
    font = newFont;
    ApplyFont();
    UpdateBackground();
    }
    /// <summary>
    /// Background colour, written only while the Image exists and otherwise kept for the next build
    /// or enable.
    /// </summary>
    internal void SetNormalColor( Color tint ) {
    background.Tint = tint;
    ApplyBackground();
    }
    /// <summary>
    /// Final release: destroys the UI and drops the builder, so this instance must not be committed
    /// or cleared afterwards.
    /// </summary>
    internal void Dispose() {
    ClearLabelObjects();
    TextBuilder = null;
    }
    /// <summary>
    /// Adds a Shadow to the text object when enabled and missing, destroys it when disabled, and
    /// copies colour and distance whenever the field holds a component.
    /// </summary>
    void ApplyShadow() {
    if (uiText == null) return;
    if ( shadow.IsActive && !shadowComponent ) {
    shadowComponent = uiTextObject.AddComponent<Shadow>();
    }
    if ( !shadow.IsActive && shadowComponent ) {
    UnityEngine.Object.Destroy( shadowComponent );
    }
    if ( shadowComponent != null ) {
    shadowComponent.effectColor = shadow.Tint;
    shadowComponent.effectDistance = shadow.Position;
    }
    }
    /// <summary>
    /// Stores the outline colour; RefreshOutline pushes it to effectColor if the label is built.
    /// </summary>
    internal void SetOutlineColor( Color tint ) {
    outline.Tint = tint;
    RefreshOutline();
    }
    /// <summary>
    /// Same steps as ApplyShadow. The effect sits on the text object, not the container, so it
    /// shades the glyphs and not the background Image.
    /// </summary>
    void RefreshShadow() {
    if (uiText == null) return;
    if ( shadow.IsActive && !shadowComponent ) {
    shadowComponent = uiTextObject.AddComponent<Shadow>();
    }
    if ( !shadow.IsActive && shadowComponent ) {
    UnityEngine.Object.Destroy( shadowComponent );
    }
    if ( shadowComponent != null ) {
    shadowComponent.effectColor = shadow.Tint;
    shadowComponent.effectDistance = shadow.Position;
    }
    }
    /// <summary>
    /// Outline counterpart of ApplyShadow, working on the text object's Outline component.
    /// </summary>
    void ApplyOutline() {
    if (uiText == null ) return;
    if ( outline.IsActive && !outlineComponent ) {
    outlineComponent = uiTextObject.AddComponent<Outline>();
    }
    if ( !outline.IsActive && outlineComponent ) {
    UnityEngine.Object.Destroy( outlineComponent );
    }
    if ( outlineComponent != null ) {
    outlineComponent.effectColor = outline.Tint;
    outlineComponent.effectDistance = outline.Position;
    }
    }
    /// <summary>
    /// Writes the size straight into the live Text when present, and the ContentSizeFitter then
    /// resizes the container to the new text size.
    /// </summary>
    internal void SetFontSize( int size ) {
    fontSize = size;
    if ( uiText != null )
    {
    uiText.fontSize = fontSize;
    }
    RefreshBackground();
    }
    /// <summary>
    /// Stores the size and updates a live Text, then re-syncs the background.
    /// </summary>
    internal void ResizeLabelText( int size ) {
    fontSize = size;
    if ( uiText != null )
    {
    uiText.fontSize = fontSize;
    }
    UpdateBackground();
    }
    /// <summary>
    /// Stores the outline flag and adds or removes the Outline component if the label is built.
    /// </summary>
    internal void SetOutlineEnabled( bool isActive ) {
    outline.IsActive = isActive;
    RefreshOutlineEffect();
    }
    /// <summary>
    /// Takes the offset as distances inward from the anchored corner, flips it for the anchor and
    /// moves the container if it exists. Without UI, ApplyAnchor uses the stored value at build
    /// time.
    /// </summary>
    internal void SetPosition( Vector2 offset ) {
    pixelOffset = offset;
    NormalizeOffsetForSet();
    if ( containerTransform != null )
    {
    containerTransform.anchoredPosition = pixelOffset;
    }
    RefreshBackgroundImage();
    }
    /// <summary>
    /// Converts an inward offset into anchoredPosition space. Upper anchors negate y because moving
    /// down from the top edge is negative y; right anchors negate x. Example: UpperRight with (10,
    /// 5) becomes (-10, -5), 10 px left of and 5 px below the top-right corner.
    /// </summary>
    void NormalizeOffsetForMove() {
    switch (Anchor)
    {
    case LabelAnchor.UpperLeft:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.UpperRight:
    {
    pixelOffset.x = -pixelOffset.x;
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.LowerLeft:
    {
    // At the bottom-left, positive x and y already point inward, so the offset is used unchanged.
    return;
    }
    case LabelAnchor.LowerRight:
    {
    pixelOffset.x = -pixelOffset.x;
    return;
    }
    // Centre anchors set x to 0, as in NormalizeOffset, so the anchor alone centres the label
    // horizontally.
    case LabelAnchor.UpperCenter:
    {
    pixelOffset.y = -pixelOffset.y;
    pixelOffset.x = 0f;
    return;
    }
    case LabelAnchor.LowerCenter:
    {
    pixelOffset.x = 0f;
    return;
    }
    default:
    {
    // Unknown anchors get the UpperLeft flip, matching the upper-left fallback in ApplyAnchor.
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    }
    }
    /// <summary>
    /// Stores the configuration and flips the initial offset for the anchor; it creates no
    /// GameObjects. The builder starts with room for 1000 characters and grows past that when
    /// needed.
    /// </summary>
    internal Label2( GameObject parentObject, LabelAnchor anchor, ColorPoint background,
    ColorPoint shadow, ColorPoint outline, Font font,
    int fontSize, float lineSpacing, Vector2 pixelOffset ) {
    this.ParentObject = parentObject;
    this.Anchor = anchor;
    this.background = background;
    this.shadow = shadow;
    this.outline = outline;
    this.font = font;
    this.fontSize = fontSize;
    this.lineSpacing = lineSpacing;
    this.pixelOffset = pixelOffset;
    // Runs after both Anchor and pixelOffset are assigned, since the flip reads both.
    NormalizeOffset();
    TextBuilder = new StringBuilder( 1000 );
    }
    /// <summary>
    /// Stores the shadow offset and copies it to a live Shadow component.
    /// </summary>
    internal void SetShadowDistance( Vector2 position ) {
    shadow.Position = position;
    ApplyShadow();
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void SetOutlineVisible( bool isActive ) {
    outline.IsActive = isActive;
    UpdateOutline();
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void SetOutlineActive( bool isActive ) {
    outline.IsActive = isActive;
    UpdateOutline();
    }
    /// <summary>
    /// Stores the background colour and applies it to a live Image.
    /// </summary>
    internal void SetNormalTint( Color tint ) {
    background.Tint = tint;
    UpdateBackground();
    }
    /// <summary>
    /// Same add, remove and copy steps as ApplyShadow.
    /// </summary>
    void SyncShadow() {
    if (uiText == null) return;
    if ( shadow.IsActive && !shadowComponent ) {
    shadowComponent = uiTextObject.AddComponent<Shadow>();
    }
    if ( !shadow.IsActive && shadowComponent ) {
    UnityEngine.Object.Destroy( shadowComponent );
    }
    if ( shadowComponent != null ) {
    shadowComponent.effectColor = shadow.Tint;
    shadowComponent.effectDistance = shadow.Position;
    }
    }
    /// <summary>
    /// Pushes staged text to the screen. Example: with "60 FPS" in the builder and IsDirty true,
    /// the first call builds the hierarchy, sets the text and clears both builder and flag. A later
    /// call with an empty builder destroys the whole label.
    /// </summary>
    internal void CommitLabelText() {
    // A builder length of zero hides the label; any text keeps it or creates it.
    if (TextBuilder.Length>0)
    {
    if (uiText==null)
    {
    // Named after the anchor and created with a RectTransform so anchors and pivot can be set on
    // it.
    container = new GameObject ( Anchor.ToString (), typeof ( RectTransform ) );
    containerTransform = container.GetComponent < RectTransform >();
    sizeFitter = container.AddComponent<ContentSizeFitter>();
    // Both axes take the layout group's preferred size, so the container fits the text plus
    // padding.
    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
    layoutGroup = container.AddComponent<HorizontalLayoutGroup>();
    // Copies layer and tag from the parent so the label is grouped with it.
    container.layer = ParentObject.layer;
    container.tag = ParentObject.tag;
    // Passing false keeps the local values, so the label inherits the parent's transform, scale
    // included. ApplyAnchor overwrites the position afterwards.
    container.transform.SetParent(ParentObject.transform,false);
    // The child carries the Text component and, like the container, is parented without keeping
    // world values.
    uiTextObject = new GameObject("Special Weapon",typeof(Text));
    uiTextObject.transform.SetParent(container.transform,false);
    uiText = uiTextObject.GetComponent <Text>();
    // Overflow on both axes lets the text run past the RectTransform bounds instead of wrapping or
    // clipping.
    uiText.horizontalOverflow = HorizontalWrapMode.Overflow;
    uiText.verticalOverflow = VerticalWrapMode.Overflow;
    // Effects, font, size and spacing come first. ApplyAnchor needs both uiText and
    // containerTransform, so it can only run once they are assigned.
    ApplyShadow();
    ApplyOutline();
    ApplyFont();
    uiText.fontSize = fontSize;
    uiText.lineSpacing = lineSpacing;
    ApplyAnchor();
    // The background sync runs last because it adds its Image to the container built above.
    RefreshBackground();
    }
    // Text is written only when flagged, so a freshly built label shows nothing until a commit
    // runs with IsDirty set.
    if (IsDirty)
    {
    uiText.text = TextBuilder.ToString();
    ApplyBackground();
    IsDirty = false;
    }
    // Emptied on every path that had text, so the next commit sees only what was appended after
    // this one.
    TextBuilder.Length = 0;
    }
    else
    {
    // Tears the label down only if it exists; an empty commit with no UI does nothing.
    if (uiText!=null)
    {
    DestroyLabel();
    }
    }
    }
    /// <summary>
    /// Public setter for the background margin. Example: 6 gives 6 pixels of padding on each side
    /// once the Image exists.
    /// </summary>
    public void SetNormalPadding( int padding ) {
    background.Order = padding;
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Stores the outline offset and pushes it to a live Outline component.
    /// </summary>
    internal void SetOutlineOffset( Vector2 position ) {
    outline.Position = position;
    UpdateOutline();
    }
    /// <summary>
    /// Same steps as SetPosition, using a different normaliser. Centre anchors get x = 0 in
    /// both.
    /// </summary>
    internal void MovePosition( Vector2 offset ) {
    pixelOffset = offset;
    NormalizeOffsetForMovePosition();
    // Before the first build containerTransform is null, so only the stored offset changes.
    if ( containerTransform != null )
    {
    containerTransform.anchoredPosition = pixelOffset;
    }
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Stores the outline colour and applies it to a live Outline component.
    /// </summary>
    internal void SetOutlineTint( Color tint ) {
    outline.Tint = tint;
    ApplyOutline();
    }
    /// <summary>
    /// Stores the outline colour and applies it to a live Outline component.
    /// </summary>
    internal void RecolorOutline( Color tint ) {
    outline.Tint = tint;
    UpdateOutline();
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void SetOutlineState( bool isActive ) {
    outline.IsActive = isActive;
    UpdateOutlineEffect();
    }
    /// <summary>
    /// Stores the shadow colour and copies it into a live Shadow component.
    /// </summary>
    internal void SetShadowColor( Color tint ) {
    shadow.Tint = tint;
    UpdateShadow();
    }
    /// <summary>
    /// Stores the shadow flag and adds or removes the Shadow on a live label.
    /// </summary>
    internal void SetShadowVisible( bool isActive ) {
    shadow.IsActive = isActive;
    UpdateShadowEffect();
    }
    /// <summary>
    /// Stores the shadow flag and adds or removes the Shadow on a live label.
    /// </summary>
    internal void SetShadowActive( bool isActive ) {
    shadow.IsActive = isActive;
    UpdateShadow();
    }
    /// <summary>
    /// Stores the shadow offset and copies it into a live Shadow component.
    /// </summary>
    internal void SetShadowOffset( Vector2 position ) {
    shadow.Position = position;
    RefreshShadow();
    }
    /// <summary>
    /// Same steps as SetPosition, using NormalizeOffsetForShift.
    /// </summary>
    internal void ShiftPosition( Vector2 offset ) {
    pixelOffset = offset;
    NormalizeOffsetForShift();
    if ( containerTransform != null )
    {
    containerTransform.anchoredPosition = pixelOffset;
    }
    RefreshBackground();
    }
    /// <summary>
    /// Tears down the UI: empties the builder, destroys the container with its children and clears
    /// the references that mark the label as built. The next non-empty commit then rebuilds from
    /// scratch. The builder itself is kept.
    /// </summary>
    internal void DestroyLabel() {
    TextBuilder.Length = 0;
    if (container!=null)
    {
    UnityEngine.Object.Destroy(container);
    container = null;
    containerTransform = null;
    uiText = null;
    }
    // The background field is cleared so a later sync adds a fresh Image.
    if (backgroundImage!=null)
    {
    UnityEngine.Object.Destroy(backgroundImage);
    backgroundImage = null;
    }
    }
    /// <summary>
    /// Same steps as ApplyBackground.
    /// </summary>
    void RefreshBackground() {
    if (uiText == null) return;
    if ( background.IsActive && !backgroundImage ) {
    backgroundImage = container.AddComponent<Image>();
    }
    if ( !background.IsActive && backgroundImage ) {
    UnityEngine.Object.Destroy( backgroundImage );
    backgroundImage = null;
    }
    if ( backgroundImage != null ) {
    if ( backgroundImage.color != background.Tint ) backgroundImage.color = background.Tint;
    if ( layoutGroup.padding.bottom != background.Order ) {
    layoutGroup.padding.top = background.Order;
    layoutGroup.padding.left = background.Order;
    layoutGroup.padding.right = background.Order;
    layoutGroup.padding.bottom = background.Order;
    layoutGroup.SetLayoutHorizontal();
    }
    }
    }
    /// <summary>
    /// Stores the background colour and applies it while the Image exists.
    /// </summary>
    internal void SetNormalFill( Color tint ) {
    background.Tint = tint;
    RefreshBackground();
    }
    /// <summary>
    /// On a built label, turning this on adds an Image to the container and turning it off destroys
    /// it.
    /// </summary>
    internal void SetNormalEnabled( bool isActive ) {
    background.IsActive = isActive;
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void SetOutlineOn( bool isActive ) {
    outline.IsActive = isActive;
    SyncOutline();
    }
    /// <summary>
    /// Stores the font, applies it (with fallback) to a live Text, then re-syncs the background.
    /// </summary>
    internal void SetFontAndRefreshBackground( Font newFont ) {
    font = newFont;
    ApplyFont();
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Same flow as CommitLabelText, except the vertical fit uses the minimum size, the
    /// default-font helper is used, and the child object gets its own name.
    /// </summary>
    internal void CommitTextAutoSize() {
    if (TextBuilder.Length>0)
    {
    if (uiText==null)
    {
    container = new GameObject(Anchor.ToString(), typeof ( RectTransform ));
    containerTransform = container.GetComponent<RectTransform>();
    sizeFitter = container.AddComponent<ContentSizeFitter>();
    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    // MinSize sets the height from the layout group's minimum height instead of its preferred
    // height.
    sizeFitter.verticalFit = ContentSizeFitter.FitMode.MinSize;
    layoutGroup = container.AddComponent<HorizontalLayoutGroup>();
    container.layer = ParentObject.layer;
    container.tag = ParentObject.tag;
    container.transform.SetParent(ParentObject.transform,false);
    uiTextObject = new GameObject("GameMode",typeof(Text));
    uiTextObject.transform.SetParent(container.transform,false);
    uiText = uiTextObject.GetComponent <Text>();
    uiText.horizontalOverflow = HorizontalWrapMode.Overflow;
    uiText.verticalOverflow = VerticalWrapMode.Overflow;
    ApplyShadowEffect();
    SyncOutline();
    // ApplyDefaultFont loads its own built-in resource name when no font is set.
    ApplyDefaultFont();
    uiText.fontSize = fontSize;
    uiText.lineSpacing = lineSpacing;
    ApplyAnchor();
    UpdateBackgroundImage();
    }
    if (IsDirty)
    {
    uiText.text = TextBuilder.ToString();
    SyncBackground();
    IsDirty = false;
    }
    TextBuilder.Length = 0;
    }
    else
    {
    if (uiText!=null)
    {
    DestroyLabel ();
    }
    }
    }
    /// <summary>
    /// Same teardown as DestroyLabel.
    /// </summary>
    internal void ClearLabelObjects() {
    TextBuilder.Length = 0;
    if (container!=null)
    {
    UnityEngine.Object.Destroy(container);
    container = null;
    containerTransform = null;
    uiText = null;
    }
    if (backgroundImage!=null)
    {
    UnityEngine.Object.Destroy(backgroundImage);
    backgroundImage = null;
    }
    }
    /// <summary>
    /// Final release through RemoveLabelObjects. The builder is dropped, so no further commit or
    /// clear may follow.
    /// </summary>
    internal void DisposeLabel() {
    RemoveLabelObjects();
    TextBuilder = null;
    }
    /// <summary>
    /// Variant of CommitLabelText with minimum-size vertical fit and vertical truncation. When the
    /// builder is empty it tears down through ClearLabelObjects.
    /// </summary>
    internal void CommitStateText() {
    if (TextBuilder.Length>0)
    {
    if (uiText==null)
    {
    container = new GameObject ( Anchor.ToString (), typeof ( RectTransform ) );
    containerTransform = container.GetComponent < RectTransform >();
    sizeFitter = container.AddComponent<ContentSizeFitter>();
    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    sizeFitter.verticalFit = ContentSizeFitter.FitMode.MinSize;
    layoutGroup = container.AddComponent<HorizontalLayoutGroup>();
    container.layer = ParentObject.layer;
    container.tag = ParentObject.tag;
    container.transform.SetParent(ParentObject.transform,false);
    uiTextObject = new GameObject("GameState",typeof(Text));
    uiTextObject.transform.SetParent(container.transform,false);
    uiText = uiTextObject.GetComponent <Text>();
    uiText.horizontalOverflow = HorizontalWrapMode.Overflow;
    // Truncate drops lines that do not fit the height, unlike the Overflow used by
    // CommitLabelText.
    uiText.verticalOverflow = VerticalWrapMode.Truncate;
    ApplyShadowEffect();
    ApplyOutline();
    // ApplyFallbackFont loads a different built-in resource name than ApplyFont when no font is
    // set.
    ApplyFallbackFont();
    uiText.fontSize = fontSize;
    uiText.lineSpacing = lineSpacing;
    ApplyAnchor();
    UpdateBackground();
    }
    if (IsDirty)
    {
    uiText.text = TextBuilder.ToString();
    RefreshBackgroundImage();
    IsDirty = false;
    }
    TextBuilder.Length = 0;
    }
    else
    {
    if (uiText!=null)
    {
    ClearLabelObjects ();
    }
    }
    }
    /// <summary>
    /// Stores the shadow offset and copies it into a live Shadow component.
    /// </summary>
    internal void ChangeShadowOffset( Vector2 position ) {
    shadow.Position = position;
    RefreshShadowEffect();
    }
    /// <summary>
    /// Same as ApplyFont apart from the resource name it loads. The loaded font is stored in font,
    /// so later calls reuse it.
    /// </summary>
    void ApplyFallbackFont() {
    if (uiText == null ) return;
    if ( font == null )
    {
    font = Resources.GetBuiltinResource < Font > ( ":{j%6j?E:t#}G10mM%9hp5S=%}2,Y26C" );
    }
    uiText.font = font;
    }
    /// <summary>
    /// Same teardown as DestroyLabel, except the builder length is set to 1. That keeps the first
    /// character, or pads an empty builder with a single '\0'.
    /// </summary>
    internal void ResetLabelKeepingOne() {
    TextBuilder.Length = 1;
    if (container!=null)
    {
    UnityEngine.Object.Destroy(container);
    container = null;
    containerTransform = null;
    uiText = null;
    }
    if (backgroundImage!=null)
    {
    UnityEngine.Object.Destroy(backgroundImage);
    backgroundImage = null;
    }
    }
    /// <summary>
    /// Same flow as CommitLabelText, but the label shows only when the builder holds more than one
    /// character.
    /// </summary>
    internal void CommitPrefixedText() {
    // Example: a one-character builder, such as after ResetLabelKeepingOne, counts as empty here
    // and tears the label down; two or more characters show it.
    if (TextBuilder.Length>1)
    {
    if (uiText==null)
    {
    container = new GameObject ( Anchor.ToString (), typeof ( RectTransform ) );
    containerTransform = container.GetComponent < RectTransform >();
    sizeFitter = container.AddComponent<ContentSizeFitter>();
    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
    layoutGroup = container.AddComponent<HorizontalLayoutGroup>();
    container.layer = ParentObject.layer;
    container.tag = ParentObject.tag;
    container.transform.SetParent(ParentObject.transform,false);
    uiTextObject = new GameObject(", our prefix is ",typeof(Text));
    uiTextObject.transform.SetParent(container.transform,false);
    uiText = uiTextObject.GetComponent <Text>();
    uiText.horizontalOverflow = HorizontalWrapMode.Overflow;
    // Truncate drops lines past the container height, while Overflow keeps the full width.
    uiText.verticalOverflow = VerticalWrapMode.Truncate;
    RefreshShadow();
    ApplyOutline();
    ApplyFallbackFont();
    uiText.fontSize = fontSize;
    uiText.lineSpacing = lineSpacing;
    ApplyAnchor();
    UpdateBackground();
    }
    if (IsDirty)
    {
    uiText.text = TextBuilder.ToString();
    SyncBackground();
    IsDirty = false;
    }
    TextBuilder.Length = 0;
    }
    else
    {
    if (uiText!=null)
    {
    RemoveLabelObjects();
    }
    }
    }
    /// <summary>
    /// Places the container against the parent. It resets rotation, zeroes sizeDelta so the size
    /// fitter owns the size, and takes the position from the flipped pixelOffset. It then sets
    /// anchors and pivot to the same point, so anchoredPosition measures from the parent's corner
    /// to the label's matching corner.
    /// </summary>
    void ApplyAnchor() {
    containerTransform.localRotation = Quaternion.identity;
    containerTransform.sizeDelta = Vector2.zero;
    containerTransform.anchoredPosition = pixelOffset;
    switch (Anchor)
    {
    case LabelAnchor.UpperLeft:
    {
    uiText.alignment = TextAnchor.UpperLeft;
    // Vector2.up is (0, 1), the parent's top-left corner.
    containerTransform.anchorMin = Vector2.up;
    containerTransform.anchorMax = Vector2.up;
    containerTransform.pivot = new Vector2 ( 0.0f, 1.0f );
    return;
    }
    case LabelAnchor.UpperRight:
    {
    uiText.alignment = TextAnchor.UpperRight;
    // Vector2.one is (1, 1), the top-right corner.
    containerTransform.anchorMin = Vector2.one;
    containerTransform.anchorMax = Vector2.one;
    containerTransform.pivot = new Vector2 ( 1.0f, 1.0f );
    return;
    }
    case LabelAnchor.LowerLeft:
    {
    uiText.alignment = TextAnchor.LowerLeft;
    // Vector2.zero is the bottom-left corner.
    containerTransform.anchorMin = Vector2.zero;
    containerTransform.anchorMax = Vector2.zero;
    containerTransform.pivot = new Vector2 ( 0.0f, 0.0f );
    return;
    }
    case LabelAnchor.LowerRight:
    {
    uiText.alignment = TextAnchor.LowerRight;
    // Vector2.right is (1, 0), the bottom-right corner.
    containerTransform.anchorMin = Vector2.right;
    containerTransform.anchorMax = Vector2.right;
    containerTransform.pivot = new Vector2 ( 1.0f, 0.0f );
    return;
    }
    case LabelAnchor.UpperCenter:
    {
    uiText.alignment = TextAnchor.UpperCenter;
    // Anchored at the middle of the top edge, with pivot x 0.5 centring the label on that point.
    containerTransform.anchorMin = new Vector2 ( 0.5f, 1 );
    containerTransform.anchorMax = new Vector2 ( 0.5f, 1 );
    containerTransform.pivot = new Vector2 ( 0.5f, 1 );
    return;
    }
    case LabelAnchor.LowerCenter:
    {
    uiText.alignment = TextAnchor.LowerCenter;
    containerTransform.anchorMin = new Vector2 ( 0.5f, 0 );
    containerTransform.anchorMax = new Vector2 ( 0.5f, 0 );
    containerTransform.pivot = new Vector2 ( 0.5f, 0 );
    return;
    }
    default:
    {
    // Logs against uiText so the console entry points at the text object, then falls back to
    // upper-left anchors and alignment.
    Debug.LogWarning("<b>[AFPSCounter]:</b> Unknown label anchor!", uiText );
    uiText.alignment = TextAnchor.UpperLeft;
    containerTransform.anchorMin = Vector2.up;
    containerTransform.anchorMax = Vector2.up;
    return;
    }
    }
    }
    /// <summary>
    /// Same steps as ApplyBackground.
    /// </summary>
    void SyncBackground() {
    if (uiText == null) return;
    if ( background.IsActive && !backgroundImage ) {
    backgroundImage = container.AddComponent<Image>();
    }
    if ( !background.IsActive && backgroundImage ) {
    UnityEngine.Object.Destroy( backgroundImage );
    backgroundImage = null;
    }
    if ( backgroundImage != null ) {
    if ( backgroundImage.color != background.Tint ) backgroundImage.color = background.Tint;
    if ( layoutGroup.padding.bottom != background.Order ) {
    layoutGroup.padding.top = background.Order;
    layoutGroup.padding.left = background.Order;
    layoutGroup.padding.right = background.Order;
    layoutGroup.padding.bottom = background.Order;
    layoutGroup.SetLayoutHorizontal();
    }
    }
    }
    /// <summary>
    /// Runs ResetLabelKeepingOne and then drops the builder, so nothing may be committed
    /// afterwards.
    /// </summary>
    internal void ResetLabel() {
    ResetLabelKeepingOne();
    TextBuilder = null;
    }
    /// <summary>
    /// Final release through RemoveLabelObjects, then drops the builder.
    /// </summary>
    internal void ReleaseLabel() {
    RemoveLabelObjects();
    TextBuilder = null;
    }
    /// <summary>
    /// Text.lineSpacing is a factor of the font's line height, with 1 giving normal spacing. The
    /// value is stored for builds and written to a live Text.
    /// </summary>
    internal void SetLineSpacing( float spacing ) {
    lineSpacing = spacing;
    if ( uiText != null )
    {
    uiText.lineSpacing = spacing;
    }
    RefreshBackground();
    }
    /// <summary>
    /// Stores the outline colour and applies it to a live Outline component.
    /// </summary>
    internal void TintOutline( Color tint ) {
    outline.Tint = tint;
    UpdateOutline();
    }
    /// <summary>
    /// Stores the background flag and adds or removes the Image on a built label.
    /// </summary>
    internal void SetNormalVisible( bool isActive ) {
    background.IsActive = isActive;
    RefreshBackground();
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void SetOutlineShown( bool isActive ) {
    outline.IsActive = isActive;
    RefreshOutline();
    }
    /// <summary>
    /// Stores the size, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void ScaleFont( int size ) {
    fontSize = size;
    if ( uiText != null )
    {
    uiText.fontSize = fontSize;
    }
    SyncBackground();
    }
    /// <summary>
    /// Same steps as ApplyBackground.
    /// </summary>
    void UpdateBackgroundImage() {
    if (uiText == null) return;
    if ( background.IsActive && !backgroundImage ) {
    backgroundImage = container.AddComponent<Image>();
    }
    if ( !background.IsActive && backgroundImage ) {
    UnityEngine.Object.Destroy( backgroundImage );
    backgroundImage = null;
    }
    if ( backgroundImage != null ) {
    if ( backgroundImage.color != background.Tint ) backgroundImage.color = background.Tint;
    if ( layoutGroup.padding.bottom != background.Order ) {
    layoutGroup.padding.top = background.Order;
    layoutGroup.padding.left = background.Order;
    layoutGroup.padding.right = background.Order;
    layoutGroup.padding.bottom = background.Order;
    layoutGroup.SetLayoutHorizontal();
    }
    }
    }
    /// <summary>
    /// Stores the shadow flag and adds or removes the Shadow on a live label.
    /// </summary>
    internal void SetShadowOn( bool isActive ) {
    shadow.IsActive = isActive;
    RefreshShadow();
    }
    /// <summary>
    /// Stores the font, applies it with the ApplyFont fallback, then re-syncs the background.
    /// </summary>
    internal void ChangeFontAndRefresh( Font newFont ) {
    font = newFont;
    ApplyFont();
    SyncBackground();
    }
    /// <summary>
    /// Stores the background colour and applies it while the Image exists.
    /// </summary>
    internal void SetNormalBackgroundColor( Color tint ) {
    background.Tint = tint;
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Returns without touching font when no label exists, so a null font stays null until a build.
    /// </summary>
    void ApplyFont() {
    if (uiText == null ) return;
    if ( font == null )
    {
    // Loads a font bundled with the engine by file name.
    font = Resources.GetBuiltinResource < Font > ( "Arial.ttf" );
    }
    uiText.font = font;
    }
    /// <summary>
    /// Same sign rules as NormalizeOffsetForMove.
    /// </summary>
    void NormalizeOffsetForShift() {
    switch (Anchor)
    {
    case LabelAnchor.UpperLeft:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.UpperRight:
    {
    pixelOffset.x = -pixelOffset.x;
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.LowerLeft:
    {
    return;
    }
    case LabelAnchor.LowerRight:
    {
    pixelOffset.x = -pixelOffset.x;
    return;
    }
    case LabelAnchor.UpperCenter:
    {
    pixelOffset.y = -pixelOffset.y;
    pixelOffset.x = 0f;
    return;
    }
    case LabelAnchor.LowerCenter:
    {
    pixelOffset.x = 0f;
    return;
    }
    default:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    }
    }
    /// <summary>
    /// Stores the background flag and adds or removes the Image on a built label.
    /// </summary>
    internal void SetNormalActive( bool isActive ) {
    background.IsActive = isActive;
    SyncBackground();
    }
    /// <summary>
    /// Same add, remove and copy steps as ApplyShadow.
    /// </summary>
    void UpdateShadowEffect() {
    if (uiText == null) return;
    if ( shadow.IsActive && !shadowComponent ) {
    shadowComponent = uiTextObject.AddComponent<Shadow>();
    }
    if ( !shadow.IsActive && shadowComponent ) {
    UnityEngine.Object.Destroy( shadowComponent );
    }
    if ( shadowComponent != null ) {
    shadowComponent.effectColor = shadow.Tint;
    shadowComponent.effectDistance = shadow.Position;
    }
    }
    /// <summary>
    /// Stores the shadow colour and copies it into a live Shadow component.
    /// </summary>
    internal void TintShadow( Color tint ) {
    shadow.Tint = tint;
    RefreshShadow();
    }
    /// <summary>
    /// Same steps as ApplyOutline.
    /// </summary>
    void SyncOutline() {
    if (uiText == null ) return;
    if ( outline.IsActive && !outlineComponent ) {
    outlineComponent = uiTextObject.AddComponent<Outline>();
    }
    if ( !outline.IsActive && outlineComponent ) {
    UnityEngine.Object.Destroy( outlineComponent );
    }
    if ( outlineComponent != null ) {
    outlineComponent.effectColor = outline.Tint;
    outlineComponent.effectDistance = outline.Position;
    }
    }
    /// <summary>
    /// Stores the spacing factor, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void ChangeLineSpacing( float spacing ) {
    lineSpacing = spacing;
    if ( uiText != null )
    {
    uiText.lineSpacing = spacing;
    }
    RefreshBackgroundImage();
    }
    /// <summary>
    /// Stores the font, applies it with the ApplyFont fallback, then re-syncs the background.
    /// </summary>
    internal void SetLabelFont( Font newFont ) {
    font = newFont;
    ApplyFont();
    RefreshBackground();
    }
    /// <summary>
    /// Stores the shadow offset and copies it into a live Shadow component.
    /// </summary>
    internal void RedrawShadowOffset( Vector2 position ) {
    shadow.Position = position;
    RefreshShadowEffect();
    }
    /// <summary>
    /// Same steps as ApplyOutline.
    /// </summary>
    void UpdateOutlineEffect() {
    if (uiText==null ) return;
    if ( outline.IsActive && !outlineComponent ) {
    outlineComponent = uiTextObject.AddComponent<Outline>();
    }
    if ( !outline.IsActive && outlineComponent ) {
    UnityEngine.Object.Destroy( outlineComponent );
    }
    if ( outlineComponent != null ) {
    outlineComponent.effectColor = outline.Tint;
    outlineComponent.effectDistance = outline.Position;
    }
    }
    /// <summary>
    /// Public setter for the background padding, applied on all four sides while the Image exists.
    /// </summary>
    public void ApplyNormalPadding( int padding ) {
    background.Order = padding;
    UpdateBackground();
    }
    /// <summary>
    /// Stores the outline colour and applies it through SyncOutline.
    /// </summary>
    internal void ApplyOutlineColor( Color tint ) {
    outline.Tint = tint;
    SyncOutline();
    }
    /// <summary>
    /// Stores the background colour and applies it while the Image exists.
    /// </summary>
    internal void ApplyNormalColor( Color tint ) {
    background.Tint = tint;
    ApplyBackground();
    }
    /// <summary>
    /// Stores the size, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void ApplyFontSize( int size ) {
    fontSize = size;
    if ( uiText != null )
    {
    uiText.fontSize = fontSize;
    }
    ApplyBackground();
    }
    /// <summary>
    /// Same as ApplyFont with a different built-in resource name, stored into font once loaded.
    /// </summary>
    void ApplyDefaultFont() {
    if (uiText==null ) return;
    if ( font == null )
    {
    font = Resources.GetBuiltinResource < Font > ( "setLongitude" );
    }
    uiText.font = font;
    }
    /// <summary>
    /// Variant of CommitLabelText whose text wraps horizontally and truncates vertically. An empty
    /// builder tears down through RemoveLabelObjects.
    /// </summary>
    internal void CommitSecondaryText() {
    if (TextBuilder.Length>0)
    {
    if (uiText==null)
    {
    container = new GameObject ( Anchor.ToString (), typeof ( RectTransform ) );
    containerTransform = container.GetComponent < RectTransform >();
    sizeFitter = container.AddComponent<ContentSizeFitter>();
    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
    layoutGroup = container.AddComponent<HorizontalLayoutGroup>();
    container.layer = ParentObject.layer;
    container.tag = ParentObject.tag;
    container.transform.SetParent(ParentObject.transform,false);
    uiTextObject = new GameObject("Breadmaker",typeof(Text));
    uiTextObject.transform.SetParent(container.transform,false);
    uiText = uiTextObject.GetComponent <Text>();
    // Wrap breaks lines at the RectTransform width, and Truncate drops lines past its height.
    uiText.horizontalOverflow = HorizontalWrapMode.Wrap;
    uiText.verticalOverflow = VerticalWrapMode.Truncate;
    RefreshShadowEffect();
    RefreshOutlineEffect();
    ApplyDefaultFont();
    uiText.fontSize = fontSize;
    uiText.lineSpacing = lineSpacing;
    ApplyAnchor();
    ApplyBackground();
    }
    if (IsDirty)
    {
    uiText.text = TextBuilder.ToString();
    UpdateBackground();
    IsDirty = false;
    }
    TextBuilder.Length = 0;
    }
    else
    {
    if (uiText!=null)
    {
    RemoveLabelObjects ();
    }
    }
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void SetOutlineActiveState( bool isActive ) {
    outline.IsActive = isActive;
    UpdateOutlineEffect();
    }
    /// <summary>
    /// Same add, remove and copy steps as ApplyShadow.
    /// </summary>
    void RefreshShadowEffect() {
    if (uiText == null ) return;
    if ( shadow.IsActive && !shadowComponent ) {
    shadowComponent = uiTextObject.AddComponent<Shadow>();
    }
    if ( !shadow.IsActive && shadowComponent ) {
    UnityEngine.Object.Destroy( shadowComponent );
    }
    if ( shadowComponent != null ) {
    shadowComponent.effectColor = shadow.Tint;
    shadowComponent.effectDistance = shadow.Position;
    }
    }
    /// <summary>
    /// Stores the spacing factor, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void AdjustLineSpacing( float spacing ) {
    lineSpacing = spacing;
    if ( uiText != null )
    {
    uiText.lineSpacing = spacing;
    }
    RefreshBackground();
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void ToggleOutlineFlag( bool isActive ) {
    outline.IsActive = isActive;
    RefreshOutlineEffect();
    }
    /// <summary>
    /// Same steps as ApplyBackground.
    /// </summary>
    void RefreshBackgroundImage() {
    if (uiText == null) return;
    if ( background.IsActive && !backgroundImage ) {
    backgroundImage = container.AddComponent<Image>();
    }
    if ( !background.IsActive && backgroundImage ) {
    UnityEngine.Object.Destroy( backgroundImage );
    backgroundImage = null;
    }
    if ( backgroundImage != null ) {
    if ( backgroundImage.color != background.Tint ) backgroundImage.color = background.Tint;
    if ( layoutGroup.padding.bottom != background.Order ) {
    layoutGroup.padding.top = background.Order;
    layoutGroup.padding.left = background.Order;
    layoutGroup.padding.right = background.Order;
    layoutGroup.padding.bottom = background.Order;
    layoutGroup.SetLayoutHorizontal();
    }
    }
    }
    /// <summary>
    /// Same flow and overflow settings as CommitLabelText; on an empty builder it tears down
    /// through RemoveLabelObjects.
    /// </summary>
    internal void CommitPlainText() {
    if (TextBuilder.Length>0)
    {
    if (uiText==null)
    {
    container = new GameObject ( Anchor.ToString (), typeof ( RectTransform ) );
    containerTransform = container.GetComponent < RectTransform >();
    sizeFitter = container.AddComponent<ContentSizeFitter>();
    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
    layoutGroup = container.AddComponent<HorizontalLayoutGroup>();
    container.layer = ParentObject.layer;
    container.tag = ParentObject.tag;
    container.transform.SetParent(ParentObject.transform,false);
    uiTextObject = new GameObject("Text",typeof(Text));
    uiTextObject.transform.SetParent(container.transform,false);
    uiText = uiTextObject.GetComponent <Text>();
    uiText.horizontalOverflow = HorizontalWrapMode.Overflow;
    uiText.verticalOverflow = VerticalWrapMode.Overflow;
    RefreshShadow();
    UpdateOutline();
    ApplyFont();
    uiText.fontSize = fontSize;
    uiText.lineSpacing = lineSpacing;
    ApplyAnchor();
    UpdateBackground();
    }
    if (IsDirty)
    {
    uiText.text = TextBuilder.ToString();
    UpdateBackground();
    IsDirty = false;
    }
    TextBuilder.Length = 0;
    }
    else
    {
    if (uiText!=null)
    {
    RemoveLabelObjects();
    }
    }
    }
    /// <summary>
    /// Same add, remove and copy steps as ApplyShadow.
    /// </summary>
    void ApplyShadowEffect() {
    if (uiText == null) return;
    if ( shadow.IsActive && !shadowComponent ) {
    shadowComponent = uiTextObject.AddComponent<Shadow>();
    }
    if ( !shadow.IsActive && shadowComponent ) {
    UnityEngine.Object.Destroy( shadowComponent );
    }
    if ( shadowComponent != null ) {
    shadowComponent.effectColor = shadow.Tint;
    shadowComponent.effectDistance = shadow.Position;
    }
    }
    /// <summary>
    /// Stores the background flag and adds or removes the Image on a built label.
    /// </summary>
    internal void SetNormalShown( bool isActive ) {
    background.IsActive = isActive;
    UpdateBackground();
    }
    /// <summary>
    /// Stores the background colour and applies it while the Image exists.
    /// </summary>
    internal void ChangeNormalColor( Color tint ) {
    background.Tint = tint;
    RefreshBackgroundImage();
    }
    /// <summary>
    /// Stores the background flag and adds or removes the Image on a built label.
    /// </summary>
    internal void ToggleNormalVisibility( bool isActive ) {
    background.IsActive = isActive;
    UpdateBackground();
    }
    /// <summary>
    /// Same steps as SetPosition, using NormalizeOffset.
    /// </summary>
    internal void RepositionLabel( Vector2 offset ) {
    pixelOffset = offset;
    NormalizeOffset();
    if ( containerTransform != null )
    {
    containerTransform.anchoredPosition = pixelOffset;
    }
    UpdateBackground();
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void ToggleOutlineEnabled( bool isActive ) {
    outline.IsActive = isActive;
    RefreshOutline();
    }
    /// <summary>
    /// Stores the spacing factor, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void SetLineSpacingKeep( float spacing ) {
    lineSpacing = spacing;
    if ( uiText != null )
    {
    uiText.lineSpacing = spacing;
    }
    UpdateBackground();
    }
    /// <summary>
    /// Stores the size, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void ResizeFont( int size ) {
    fontSize = size;
    if ( uiText != null )
    {
    uiText.fontSize = fontSize;
    }
    UpdateBackground();
    }
    /// <summary>
    /// Stores the background flag and adds or removes the Image on a built label.
    /// </summary>
    internal void SetNormalEnabledState( bool isActive ) {
    background.IsActive = isActive;
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Stores the shadow colour and copies it into a live Shadow component.
    /// </summary>
    internal void SetShadowTint( Color tint ) {
    shadow.Tint = tint;
    RefreshShadowEffect();
    }
    /// <summary>
    /// Stores the font and applies it with the ApplyFallbackFont resource when null.
    /// </summary>
    internal void SetFontAndLayout( Font newFont ) {
    font = newFont;
    ApplyFallbackFont();
    SyncBackground();
    }
    /// <summary>
    /// Shows the label only for more than one character, like CommitPrefixedText. Text wraps
    /// horizontally and overflows vertically, and an empty builder tears down through
    /// ClearLabelObjects.
    /// </summary>
    internal void CommitErrorText() {
    if (TextBuilder.Length>1)
    {
    if (uiText==null)
    {
    container = new GameObject ( Anchor.ToString (), typeof ( RectTransform ) );
    containerTransform = container.GetComponent < RectTransform >();
    sizeFitter = container.AddComponent<ContentSizeFitter>();
    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
    layoutGroup = container.AddComponent<HorizontalLayoutGroup>();
    container.layer = ParentObject.layer;
    container.tag = ParentObject.tag;
    container.transform.SetParent(ParentObject.transform,false);
    uiTextObject = new GameObject("Error in RPC_ChangeWeapon. ChangeWeapon is null",typeof(Text));
    uiTextObject.transform.SetParent(container.transform,false);
    uiText = uiTextObject.GetComponent <Text>();
    uiText.horizontalOverflow = HorizontalWrapMode.Wrap;
    uiText.verticalOverflow = VerticalWrapMode.Overflow;
    ApplyShadowEffect();
    SyncOutline();
    ApplyDefaultFont();
    uiText.fontSize = fontSize;
    uiText.lineSpacing = lineSpacing;
    ApplyAnchor();
    ApplyBackground();
    }
    if (IsDirty)
    {
    uiText.text = TextBuilder.ToString();
    UpdateBackgroundImage();
    IsDirty = false;
    }
    TextBuilder.Length = 0;
    }
    else
    {
    if (uiText!=null)
    {
    ClearLabelObjects ();
    }
    }
    }
    /// <summary>
    /// Same add, remove and copy steps as ApplyShadow.
    /// </summary>
    void UpdateShadow() {
    if (uiText == null) return;
    if ( shadow.IsActive && !shadowComponent ) {
    shadowComponent = uiTextObject.AddComponent<Shadow>();
    }
    if ( !shadow.IsActive && shadowComponent ) {
    UnityEngine.Object.Destroy( shadowComponent );
    }
    if ( shadowComponent != null ) {
    shadowComponent.effectColor = shadow.Tint;
    shadowComponent.effectDistance = shadow.Position;
    }
    }
    /// <summary>
    /// Stores the shadow flag and syncs the Shadow component on a live label.
    /// </summary>
    internal void SetShadowVisibility( bool isActive ) {
    shadow.IsActive = isActive;
    SyncShadow();
    }
    /// <summary>
    /// Same steps as ApplyOutline.
    /// </summary>
    void RefreshOutline() {
    if (uiText == null) return;
    if ( outline.IsActive && !outlineComponent ) {
    outlineComponent = uiTextObject.AddComponent<Outline>();
    }
    if ( !outline.IsActive && outlineComponent ) {
    UnityEngine.Object.Destroy( outlineComponent );
    }
    if ( outlineComponent != null ) {
    outlineComponent.effectColor = outline.Tint;
    outlineComponent.effectDistance = outline.Position;
    }
    }
    /// <summary>
    /// Same steps as ApplyBackground.
    /// </summary>
    void UpdateBackground() {
    if (uiText == null) return;
    if ( background.IsActive && !backgroundImage ) {
    backgroundImage = container.AddComponent<Image>();
    }
    if ( !background.IsActive && backgroundImage ) {
    UnityEngine.Object.Destroy( backgroundImage );
    backgroundImage = null;
    }
    if ( backgroundImage != null ) {
    if ( backgroundImage.color != background.Tint ) backgroundImage.color = background.Tint;
    if ( layoutGroup.padding.bottom != background.Order ) {
    layoutGroup.padding.top = background.Order;
    layoutGroup.padding.left = background.Order;
    layoutGroup.padding.right = background.Order;
    layoutGroup.padding.bottom = background.Order;
    layoutGroup.SetLayoutHorizontal();
    }
    }
    }
    /// <summary>
    /// Stores the outline colour and applies it to a live Outline component.
    /// </summary>
    internal void SetOutlineHue( Color tint ) {
    outline.Tint = tint;
    UpdateOutline();
    }
    /// <summary>
    /// Stores the shadow offset and copies it into a live Shadow component.
    /// </summary>
    internal void NudgeShadowOffset( Vector2 position ) {
    shadow.Position = position;
    RefreshShadow();
    }
    /// <summary>
    /// Stores the outline colour and applies it to a live Outline component.
    /// </summary>
    internal void TintOutlineRefresh( Color tint ) {
    outline.Tint = tint;
    RefreshOutline();
    }
    /// <summary>
    /// Same teardown as DestroyLabel.
    /// </summary>
    internal void RemoveLabelObjects() {
    TextBuilder.Length = 0;
    if (container!=null)
    {
    UnityEngine.Object.Destroy(container);
    container = null;
    containerTransform = null;
    uiText = null;
    }
    if (backgroundImage!=null)
    {
    UnityEngine.Object.Destroy(backgroundImage);
    backgroundImage = null;
    }
    }
    /// <summary>
    /// Stores the spacing factor, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void SetLineSpacingNormal( float spacing ) {
    lineSpacing = spacing;
    if ( uiText != null )
    {
    uiText.lineSpacing = spacing;
    }
    UpdateBackground();
    }
    /// <summary>
    /// Stores the shadow offset and copies it into a live Shadow component.
    /// </summary>
    internal void ApplyShadowOffset( Vector2 position ) {
    shadow.Position = position;
    SyncShadow();
    }
    /// <summary>
    /// Stores the outline offset and pushes it to a live Outline component.
    /// </summary>
    internal void ChangeOutlineOffset( Vector2 position ) {
    outline.Position = position;
    UpdateOutlineEffect();
    }
    /// <summary>
    /// Same sign rules as NormalizeOffsetForMove; SetPosition depends on it.
    /// </summary>
    void NormalizeOffsetForSet() {
    switch (Anchor)
    {
    case LabelAnchor.UpperLeft:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.UpperRight:
    {
    pixelOffset.x = -pixelOffset.x;
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.LowerLeft:
    {
    return;
    }
    case LabelAnchor.LowerRight:
    {
    pixelOffset.x = -pixelOffset.x;
    return;
    }
    case LabelAnchor.UpperCenter:
    {
    pixelOffset.y = -pixelOffset.y;
    pixelOffset.x = 0f;
    return;
    }
    case LabelAnchor.LowerCenter:
    {
    pixelOffset.x = 0f;
    return;
    }
    default:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    }
    }
    /// <summary>
    /// Same steps as SetPosition, using NormalizeOffsetForMove and SyncBackground.
    /// </summary>
    internal void MoveLabel( Vector2 offset ) {
    pixelOffset = offset;
    NormalizeOffsetForMove();
    if ( containerTransform != null )
    {
    containerTransform.anchoredPosition = pixelOffset;
    }
    SyncBackground();
    }
    /// <summary>
    /// Stores the font and applies it with the ApplyDefaultFont resource when null.
    /// </summary>
    internal void ChangeFont( Font newFont ) {
    font = newFont;
    ApplyDefaultFont();
    SyncBackground();
    }
    /// <summary>
    /// Stores the background colour and applies it while the Image exists.
    /// </summary>
    internal void ChangeNormalTint( Color tint ) {
    background.Tint = tint;
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Same steps as ApplyOutline.
    /// </summary>
    void RefreshOutlineEffect() {
    if (uiText == null ) return;
    if ( outline.IsActive && !outlineComponent ) {
    outlineComponent = uiTextObject.AddComponent<Outline>();
    }
    if ( !outline.IsActive && outlineComponent ) {
    UnityEngine.Object.Destroy( outlineComponent );
    }
    if ( outlineComponent != null ) {
    outlineComponent.effectColor = outline.Tint;
    outlineComponent.effectDistance = outline.Position;
    }
    }
    /// <summary>
    /// Stores the outline flag and syncs the Outline component when the label exists.
    /// </summary>
    internal void SetOutlineActiveFlag( bool isActive ) {
    outline.IsActive = isActive;
    UpdateOutlineEffect();
    }
    /// <summary>
    /// Stores the size, updates a live Text, then re-syncs the background.
    /// </summary>
    internal void ChangeFontSize( int size ) {
    fontSize = size;
    if ( uiText != null )
    {
    uiText.fontSize = fontSize;
    }
    SyncBackground();
    }
    /// <summary>
    /// Public setter for the background padding, applied on all four sides while the Image exists.
    /// </summary>
    public void UpdateNormalPadding( int padding ) {
    background.Order = padding;
    UpdateBackground();
    }
    /// <summary>
    /// Same steps as RepositionLabel.
    /// </summary>
    internal void RealignLabel( Vector2 offset ) {
    pixelOffset = offset;
    NormalizeOffset();
    if ( containerTransform != null )
    {
    containerTransform.anchoredPosition = pixelOffset;
    }
    UpdateBackground();
    }
    /// <summary>
    /// Public setter for the background padding, applied on all four sides while the Image exists.
    /// </summary>
    public void SetNormalPaddingLive( int padding ) {
    background.Order = padding;
    UpdateBackgroundImage();
    }
    /// <summary>
    /// Stores the shadow flag and adds or removes the Shadow on a live label.
    /// </summary>
    internal void ToggleShadow( bool isActive ) {
    shadow.IsActive = isActive;
    UpdateShadow();
    }
    /// <summary>
    /// Same sign rules as NormalizeOffsetForMove. The constructor and RepositionLabel use it, so
    /// each call must follow a fresh assignment to pixelOffset.
    /// </summary>
    void NormalizeOffset() {
    switch (Anchor)
    {
    case LabelAnchor.UpperLeft:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.UpperRight:
    {
    pixelOffset.x = -pixelOffset.x;
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.LowerLeft:
    {
    return;
    }
    case LabelAnchor.LowerRight:
    {
    pixelOffset.x = -pixelOffset.x;
    return;
    }
    case LabelAnchor.UpperCenter:
    {
    pixelOffset.y = -pixelOffset.y;
    pixelOffset.x = 0f;
    return;
    }
    case LabelAnchor.LowerCenter:
    {
    pixelOffset.x = 0f;
    return;
    }
    default:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    }
    }
    /// <summary>
    /// Same steps as ApplyOutline.
    /// </summary>
    void UpdateOutline() {
    if (uiText == null ) return;
    if ( outline.IsActive && !outlineComponent ) {
    outlineComponent = uiTextObject.AddComponent<Outline>();
    }
    if ( !outline.IsActive && outlineComponent ) {
    UnityEngine.Object.Destroy( outlineComponent );
    }
    if ( outlineComponent != null ) {
    outlineComponent.effectColor = outline.Tint;
    outlineComponent.effectDistance = outline.Position;
    }
    }
    /// <summary>
    /// Same sign rules as NormalizeOffsetForMove; MovePosition depends on it.
    /// </summary>
    void NormalizeOffsetForMovePosition() {
    switch (Anchor)
    {
    case LabelAnchor.UpperLeft:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.UpperRight:
    {
    pixelOffset.x = -pixelOffset.x;
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    case LabelAnchor.LowerLeft:
    {
    return;
    }
    case LabelAnchor.LowerRight:
    {
    pixelOffset.x = -pixelOffset.x;
    return;
    }
    case LabelAnchor.UpperCenter:
    {
    pixelOffset.y = -pixelOffset.y;
    pixelOffset.x = 0f;
    return;
    }
    case LabelAnchor.LowerCenter:
    {
    pixelOffset.x = 0f;
    return;
    }
    default:
    {
    pixelOffset.y = -pixelOffset.y;
    return;
    }
    }
    }
}
}
