/// <summary>
/// Scoping choices: none, scope, or camera only.
/// </summary>
public enum ScopeMode
{
    None,
    Scope,
    CameraOnly
}
