/*
 * Wraps one KindedId in a node derived from EventBase and rented from ObjectPool<PayloadNode>.
 * Each static factory rents a node, writes the payload through ApplyPayload or InitPayload, and
 * returns the node; both paths end by assigning CurrentPayload, so every factory leaves the node
 * in the same state. The getters return CurrentPayload unchanged, and its setter is private, so
 * only code in this class writes it.
 */
using UnityEngine;
using UnityEngine.Networking;

public class PayloadNode : EventBase
{
	public KindedId CurrentPayload { get; private set; }

	private void ApplyPayload(KindedId payload)
	{
		SetPayloadValue(payload);
	}

	public static PayloadNode CreateFromPayload(KindedId payload)
	{
		// Rent supplies the instance, and the assignment that follows overwrites CurrentPayload,
		// so no value the rented object held before survives the factory.
		PayloadNode node = ObjectPool<PayloadNode>.Rent();
		node.ApplyPayload(payload);
		return node;
	}

	public KindedId PayloadView()
	{
		return CurrentPayload;
	}

	public static PayloadNode CreateNodeInstance(KindedId payload)
	{
		PayloadNode node = ObjectPool<PayloadNode>.Rent();
		node.InitPayload(payload);
		return node;
	}

	public static PayloadNode CreateAssignedPayload(KindedId payload)
	{
		PayloadNode node = ObjectPool<PayloadNode>.Rent();
		node.ApplyPayload(payload);
		return node;
	}

	public static PayloadNode CreateForPayload(KindedId payload)
	{
		PayloadNode node = ObjectPool<PayloadNode>.Rent();
		node.ApplyPayload(payload);
		return node;
	}

	public KindedId PayloadCopy()
	{
		return CurrentPayload;
	}

	public KindedId PayloadRef()
	{
		return CurrentPayload;
	}

	public KindedId PayloadCache()
	{
		return CurrentPayload;
	}

	/// <summary>
	/// Assigns directly and serves CreateNodeInstance, CreateStagedPayload and CreateInitPayload;
	/// ApplyPayload goes through SetPayloadValue instead for the other four factories.
	/// </summary>
	private void InitPayload(KindedId payload)
	{
		this.CurrentPayload = payload;
	}

	public static PayloadNode CreateStagedPayload(KindedId payload)
	{
		PayloadNode node = ObjectPool<PayloadNode>.Rent();
		node.InitPayload(payload);
		return node;
	}

	private void SetPayloadValue(KindedId value)
	{
		CurrentPayload = value;
	}

	public static PayloadNode CreatePayloadNode(KindedId payload)
	{
		PayloadNode node = ObjectPool<PayloadNode>.Rent();
		node.ApplyPayload(payload);
		return node;
	}

	public static PayloadNode CreateInitPayload(KindedId payload)
	{
		PayloadNode node = ObjectPool<PayloadNode>.Rent();
		node.InitPayload(payload);
		return node;
	}
}
