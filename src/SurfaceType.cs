/// <summary>
/// Two surface materials: concrete as the zero default, and metal.
/// </summary>
public enum SurfaceType
{
    CONCRETE,
    METAL
}
