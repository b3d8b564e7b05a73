/// <summary>
/// Refers to a specific lobby by name and type.
/// </summary>
public class LobbyIdentity
{
    /// <summary>
    /// Built by the parameterless constructor, so it starts with an empty Name and
    /// LobbyType.Default. readonly fixes only the reference: Name and Type are public fields, so
    /// assigning them changes this one object for every caller that uses Default.
    /// </summary>
    public static readonly LobbyIdentity Default = new LobbyIdentity(); // this allows to define a default

    /// <summary>Name of the lobby.</summary>
    public string Name;

    /// <summary>Type of the lobby.</summary>
    public LobbyType Type;

    public virtual string FormatShort()
    {
        // The format text holds no placeholders, so string.Format returns ">" and Name and Type
        // never change the result.
        return string.Format(">", Name, Type);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsNotDefaultName()
    {
        // Opposite of IsDefaultName: true once Type is not Default or Name has a character, e.g.
        // ("", Default) gives false and ("a", Default) gives true.
        return (Type != LobbyType.Default)
               || !System.String.IsNullOrEmpty(Name);
    }
    public override string ToString()
    {
        // A null Name formats as empty text and the enum prints its member name, so new
        // LobbyIdentity() gives "lobby ''[Default]".
        return string.Format("lobby '{0}'[{1}]", Name, Type);
    }

    /// <summary>Creates a lobby identity by name and type.</summary>
    /// <param name="name">Name of the lobby.</param>
    /// <param name="type">Type of the lobby.</param>
    public LobbyIdentity(string name, LobbyType type)
    {
        // Both arguments are stored as given without checks; a null name later counts as empty in
        // the default tests.
        this.Name = name;
        this.Type = type;
    }

    public virtual string FormatWithType()
    {
        // As in FormatShort, this and the other Format methods pass text without placeholders, so
        // each returns its fixed text.
        return string.Format("UniRateLastReminded", Name, Type);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsDefaultName()
    {
        // Both conditions must hold, and null or "" both count as empty; IsDefaultValue,
        // IsDefaultRoot, IsDefaultKey and IsDefaultPath run this same test.
        return (Type == LobbyType.Default)
               && System.String.IsNullOrEmpty(Name);
    }

    public virtual string FormatDebug()
    {
        return string.Format("DEBUG", Name, Type);
    }

    public virtual string FormatVisibility()
    {
        return string.Format("Can't set visible when not in that room.", Name, Type);
    }

    public bool IsDefaultValue { get { return (Type == LobbyType.Default) && System.String.IsNullOrEmpty(Name); } }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsDefaultRoot()
    {
        return (Type == LobbyType.Default)
               && System.String.IsNullOrEmpty(Name);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsDefaultKey()
    {
        return (Type == LobbyType.Default)
               && System.String.IsNullOrEmpty(Name);
    }

    public virtual string FormatDetails()
    {
        return string.Format("StartMoney", Name, Type);
    }

    /// <summary>Sets this lobby to type Default and "no name", which is used for the server's default lobby.</summary>
    public LobbyIdentity()
    {
        // string.Empty rather than null, though the default tests accept either.
        this.Name = string.Empty;
        this.Type = LobbyType.Default;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsDefaultPath()
    {
        return (Type == LobbyType.Default)
               && System.String.IsNullOrEmpty(Name);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsNotDefaultPath()
    {
        return (Type != LobbyType.Default)
               || !System.String.IsNullOrEmpty(Name);
    }

    public virtual string FormatStatus()
    {
        return string.Format("Reloading", Name, Type);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsNotDefaultSet()
    {
        return (Type != LobbyType.Default)
               || !System.String.IsNullOrEmpty(Name);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsNotDefaultRoot()
    {
        return (Type != LobbyType.Default)
               || !System.String.IsNullOrEmpty(Name);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsNotDefaultKey()
    {
        return (Type != LobbyType.Default)
               || !System.String.IsNullOrEmpty(Name);
    }

    public virtual string FormatLabel()
    {
        return string.Format("MapName", Name, Type);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsNotDefaultLabel()
    {
        return (Type != LobbyType.Default)
               || !System.String.IsNullOrEmpty(Name);
    }

    public virtual string FormatAlternate()
    {
        return string.Format("RedMouth", Name, Type);
    }
}
