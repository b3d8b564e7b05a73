/// <summary>
/// Holds one int in an immutable value type. The constructor copies its argument into a readonly
/// field, and the Value property, the OwnerActorId property and each numbered ReadValue method all
/// return that same int unchanged, so callers get one number whichever accessor they use. Because
/// it is a struct, assigning or passing a RecordId copies the int along with it.
/// </summary>
public struct RecordId
{
	/// <summary>
	/// Readonly, so only the constructor can set it; a RecordId made with default(RecordId) skips
	/// the constructor and holds zero here.
	/// </summary>
	private readonly int value;

	public int ReadValue01()
	{
		return value;
	}

	public int ReadValue02()
	{
		return value;
	}

	public int ReadValue03()
	{
		return value;
	}

	public int ReadValue04()
	{
		return value;
	}

	public int ReadValue05()
	{
		return value;
	}

	public int ReadValue06()
	{
		return value;
	}

	public int ReadValue07()
	{
		return value;
	}

	public int ReadValue08()
	{
		return value;
	}

	public int ReadValue09()
	{
		return value;
	}

	public int ReadValue10()
	{
		return value;
	}

	public int ReadValue11()
	{
		return value;
	}

	public int Value
	{
		get
		{
			return value;
		}
	}

	public int OwnerActorId => value;

	public int ReadValue12()
	{
		return value;
	}

	public int ReadValue13()
	{
		return value;
	}

	public RecordId(int value)
	{
		this.value = value;
	}

	public int ReadValue14()
	{
		return value;
	}

	public int ReadValue15()
	{
		return value;
	}

	public int ReadValue16()
	{
		return value;
	}

	public int ReadValue17()
	{
		return value;
	}

	public int ReadValue18()
	{
		return value;
	}

	public int ReadValue19()
	{
		return value;
	}

	public int ReadValue20()
	{
		return value;
	}

	public int ReadValue21()
	{
		return value;
	}

	public int ReadValue22()
	{
		return value;
	}

	public int ReadValue23()
	{
		return value;
	}

	public int ReadValue24()
	{
		return value;
	}

	public int ReadValue25()
	{
		return value;
	}

	public int ReadValue26()
	{
		return value;
	}

	public int ReadValue27()
	{
		return value;
	}

	public int ReadValue28()
	{
		return value;
	}

	public int ReadValue29()
	{
		return value;
	}
}
