/// <summary>
/// Wraps one string. Each static CreateWith factory builds a new TextHolder with new and sets Text
/// through the private setter in an object initializer. Each ReadText method, like the Text getter,
/// returns that string unchanged. The only writer is private, so the text cannot change after the
/// object is built.
/// </summary>
public class TextHolder : EventBase
{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string text;

    /// <summary>
    /// id is stored as given, with no check. A null or empty id gives a holder whose readers return
    /// that same null or empty string.
    /// </summary>
    public static TextHolder CreateWithText(string id)
    {
        return new TextHolder
        {
            Text = id
        };
    }

    public string ReadTextPrimary()
    {
        return text;
    }

    public static TextHolder CreateWithLabel(string id)
    {
        return new TextHolder
        {
            Text = id
        };
    }

    public static TextHolder CreateWithTitle(string id)
    {
        return new TextHolder
        {
            Text = id
        };
    }

    public string ReadTextCached()
    {
        return text;
    }

    public string ReadTextStored()
    {
        return text;
    }

    public static TextHolder CreateWithCaption(string id)
    {
        return new TextHolder
        {
            Text = id
        };
    }

    public string Text
    {
        get
        {
            return text;
        }
        private set
        {
            text = value;
        }
    }

    public string ReadTextCurrent()
    {
        return text;
    }

    public static TextHolder CreateWithName(string id)
    {
        return new TextHolder
        {
            Text = id
        };
    }

    public string ReadTextLatest()
    {
        return text;
    }

    public static TextHolder CreateWithKey(string id)
    {
        return new TextHolder
        {
            Text = id
        };
    }

    public static TextHolder CreateWithTag(string id)
    {
        return new TextHolder
        {
            Text = id
        };
    }

    /// <summary>
    /// An instance built with this constructor keeps text null, since no factory initializer runs.
    /// </summary>
    public TextHolder()
    {
    }

    public string ReadTextRaw()
    {
        return text;
    }

    public string ReadTextBuffered()
    {
        return text;
    }
}
