using UnityEngine;
using UnityEngine.UI;

public abstract class MinimapIcon
{
    #region Fields

    protected Image IconImage;

    /// <summary>
    /// Receives its anchored position from UpdatePosition; subclasses assign it in Initialize.
    /// </summary>
    protected RectTransform IconRect;

    protected Transform ParentTransform;

    Vector2 position;
    #endregion

    #region Public methods
    public abstract void Initialize(Transform target, RectTransform iconRect, Image iconImage, int index);

    public abstract void Deactivate();

    public abstract void Refresh();

    public abstract void SetActive(bool active);
    #endregion

    #region Protected methods
    /// <summary>
    /// Linearly maps a world point onto the minimap content rect, whose centre is anchored position
    /// zero.
    /// </summary>
    protected void UpdatePosition(float worldVertical, float worldHorizontal)
    {
        position.x = Remap(worldHorizontal, MinimapManager.Instance.CurrentMapSettings.LeftWorldBorder, MinimapManager.Instance.CurrentMapSettings.RightWorldBorder, -1f * MinimapManager.Instance.ContentRectTransform.sizeDelta.x / 2f, MinimapManager.Instance.ContentRectTransform.sizeDelta.x / 2f);
        // Up border maps to +height/2 and down border to -height/2; e.g. height 200, up 50, down
        // -50, world 0 gives 0.
        position.y = Remap(worldVertical, MinimapManager.Instance.CurrentMapSettings.UpWorldBorder, MinimapManager.Instance.CurrentMapSettings.DownWorldBorder, MinimapManager.Instance.ContentRectTransform.sizeDelta.y / 2f, -1f * MinimapManager.Instance.ContentRectTransform.sizeDelta.y / 2f);

        IconRect.anchoredPosition = position;
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// Linear interpolation, unclamped, so values outside the borders land outside the content;
    /// e.g. Remap(5, 0, 10, -100, 100) returns 0.
    /// </summary>
    protected float Remap(float value, float fromMin, float fromMax, float toMin, float toMax)
    {
        return (value - fromMin) / (fromMax - fromMin) * (toMax - toMin) + toMin;
    }
    #endregion
}
