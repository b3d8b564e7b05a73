using UnityEngine;
using UnityEngine.UI;

#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode()]
public class FlexibleUI : MonoBehaviour
{
    /// <summary>
    /// Skin UI data
    /// </summary>
    public FlexibleUIData skinData;

    public virtual void RefreshSkin ()
    {
        ApplySkin();
    }

    public virtual void ValidateEditorSkin()
    {
        if (Application.isEditor)
            ApplyEditorSkin();
    }

    /// <summary>
    /// Awake event
    /// </summary>
    public virtual void Awake()
    {
        ApplySkin();
    }

    public virtual void RefreshSkinInEditor()
    {
        if (Application.isEditor)
            ApplySkin();
    }

    protected virtual void ApplyEditorSkin()
    {
    }

    public virtual void RefreshLayout()
    {
        ApplyLayout();
    }

    public virtual void ReapplyEditorSkin()
    {
        if (Application.isEditor)
            ApplyEditorSkin();
    }

    public virtual void RefreshColors()
    {
        ApplyColors();
    }

    public virtual void RefreshTheme()
    {
        ApplyTheme();
    }
    protected virtual void ApplyTheme()
    {

    }

    public virtual void ResetColors()
    {
        ApplyColors();
    }

    public virtual void ResetTheme()
    {
        ApplyTheme();
    }

    /// <summary>
    /// Update event
    /// </summary>
    public virtual void Update()
    {
        if (Application.isEditor)
            ApplySkin();       
    }

    protected virtual void ApplyColors()
    {
    }

    public virtual void ReapplyEditorLayout()
    {
        if (Application.isEditor)
            ApplyLayout();
    }

    protected virtual void ApplyLayout()
    {
    }
    protected virtual void ApplySkin()
    {
    }
}
