/*
 * Holds one int offset, set once by the constructor; the Offset property and every Offset method
 * return that same readonly field, so they are interchangeable.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public struct Position
{
	private readonly int offset;

	public int Offset => offset;

	public int OffsetValue()
	{
		return offset;
	}

	public int OffsetCopy()
	{
		return offset;
	}

	public int OffsetMark()
	{
		return offset;
	}

	public int OffsetLength()
	{
		return offset;
	}

	public int OffsetIndex()
	{
		return offset;
	}

	public int OffsetSlot()
	{
		return offset;
	}

	/// <summary>
	/// The only way to set the offset; default(Position) skips this and carries 0, and no instance
	/// changes after construction.
	/// </summary>
	public Position(int offset)
	{
		this.offset = offset;
	}

	public int OffsetBase()
	{
		return offset;
	}

	public int OffsetAnchor()
	{
		return offset;
	}

	public int OffsetRef()
	{
		return offset;
	}

	public int OffsetCursor()
	{
		return offset;
	}

	public int OffsetStart()
	{
		return offset;
	}

	public int OffsetEnd()
	{
		return offset;
	}

	public int OffsetSpan()
	{
		return offset;
	}

	public int OffsetDelta()
	{
		return offset;
	}

	public int OffsetShift()
	{
		return offset;
	}
}
