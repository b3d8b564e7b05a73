/*
 * Wraps one Position value in an EventBase-derived node rented from ObjectPool<PositionNode>.
 * Every static factory rents a node, passes the position through one of several private Apply or
 * Init methods, and returns the node; each chain ends in an assignment to CurrentPosition, so all
 * factories produce the same state. The getters return CurrentPosition, and since Position is a
 * struct, callers receive a copy that cannot alter the node.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class PositionNode : EventBase
{
	public Position CurrentPosition { get; private set; }

	/// <summary>
	/// Staged path: forwards to WritePosition and is reached only from CreateStaged.
	/// </summary>
	private void ApplyStagedPosition(Position position)
	{
		WritePosition(position);
	}

	/// <summary>
	/// Relay path: forwards to SetPositionValue; CreateRelay and CreateTracked both use it.
	/// </summary>
	private void ApplyRelayedPosition(Position position)
	{
		SetPositionValue(position);
	}

	public static PositionNode CreateFromPosition(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyPosition(position);
		return node;
	}

	private void WritePosition(Position value)
	{
		CurrentPosition = value;
	}

	/// <summary>
	/// Also ends in SetPositionValue; CreateFromPosition and CreateNamedPos go through here.
	/// </summary>
	private void ApplyPosition(Position position)
	{
		SetPositionValue(position);
	}

	public Position PositionSnapshot()
	{
		return CurrentPosition;
	}

	public Position PositionView()
	{
		return CurrentPosition;
	}

	public static PositionNode CreateWithPosition(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyStoredPosition(position);
		return node;
	}

	public static PositionNode CreateRouted(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyRoutedPosition(position);
		return node;
	}

	public Position PositionCopy()
	{
		return CurrentPosition;
	}

	/// <summary>
	/// Stored path: forwards to StorePosition and is reached from CreateWithPosition.
	/// </summary>
	private void ApplyStoredPosition(Position position)
	{
		StorePosition(position);
	}

	private void SetPositionValue(Position value)
	{
		CurrentPosition = value;
	}

	public static PositionNode CreateNodeInstance(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.InitPosition(position);
		return node;
	}

	public Position PositionMark()
	{
		return CurrentPosition;
	}

	public Position PositionCache()
	{
		return CurrentPosition;
	}

	public static PositionNode CreateRelay(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyRelayedPosition(position);
		return node;
	}

	public static PositionNode CreateStaged(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyStagedPosition(position);
		return node;
	}

	private void StorePosition(Position value)
	{
		CurrentPosition = value;
	}

	public static PositionNode CreateTracked(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyRelayedPosition(position);
		return node;
	}

	public static PositionNode CreateNamedPos(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyPosition(position);
		return node;
	}

	public Position PositionRef()
	{
		return CurrentPosition;
	}

	public static PositionNode CreateChained(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyRoutedPosition(position);
		return node;
	}

	public static PositionNode CreateIndexedPos(Position position)
	{
		PositionNode node = ObjectPool<PositionNode>.Rent();
		node.ApplyRoutedPosition(position);
		return node;
	}

	/// <summary>
	/// Routed path, also ending in StorePosition; CreateRouted, CreateChained and CreateIndexedPos
	/// call it.
	/// </summary>
	private void ApplyRoutedPosition(Position position)
	{
		StorePosition(position);
	}

	/// <summary>
	/// Direct assignment with no intermediate call, used by CreateNodeInstance.
	/// </summary>
	private void InitPosition(Position position)
	{
		CurrentPosition = position;
	}

	public Position PositionTrack()
	{
		return CurrentPosition;
	}
}
