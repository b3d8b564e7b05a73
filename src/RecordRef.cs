/*
 * Hands out pooled objects that each carry one RecordId. Each static CreateRef factory rents an
 * instance from ObjectPool<RecordRef>, then calls one of the private InitId methods, which stores
 * the argument in the id field either through the private Id setter or through a StoreId method.
 * Whichever path is taken, the returned object holds the RecordId passed in. After that, the Id
 * getter and every ReadId method return that stored value, and only code inside this class can
 * write it.
 */
using UnityEngine;

/// <summary>
/// Derives from EventBase, so a RecordRef can be passed wherever that base type is expected; its
/// only state of its own is the id below.
/// </summary>
public class RecordRef : EventBase
{
	/// <summary>
	/// Private, so it is written only by the Id setter and the StoreId methods; it keeps
	/// default(RecordId) from construction until an InitId call runs.
	/// </summary>
	private RecordId id;

	/// <summary>
	/// Returns a copy of the stored struct, so nothing done with the result can alter this object's
	/// id.
	/// </summary>
	public RecordId ReadId01()
	{
		return id;
	}

	public static RecordRef CreateRef01(RecordId recordId)
	{
		// At this point the rented object's id has not been set from recordId; the Init call on
		// the next line is the only step that writes it, so it must run after Rent and before the
		// object is returned.
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId01(recordId);
		return recordRef;
	}

	public RecordId ReadId02()
	{
		return id;
	}

	public RecordId ReadId03()
	{
		return id;
	}

	public static RecordRef CreateRef02(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId02(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef03(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId04(recordId);
		return recordRef;
	}

	/// <summary>
	/// Forwards to StoreId06; every InitId method ends in a plain assignment to id, so the choice
	/// of InitId does not change what the factory returns.
	/// </summary>
	private void InitId12(RecordId recordId)
	{
		StoreId06(recordId);
	}

	public RecordId ReadId04()
	{
		return id;
	}

	private void InitId11(RecordId recordId)
	{
		StoreId03(recordId);
	}

	public RecordId ReadId05()
	{
		return id;
	}

	private void InitId04(RecordId recordId)
	{
		StoreId01(recordId);
	}

	public static RecordRef CreateRef04(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId05(recordId);
		return recordRef;
	}

	public RecordId ReadId06()
	{
		return id;
	}

	public static RecordRef CreateRef05(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId06(recordId);
		return recordRef;
	}

	private void InitId03(RecordId recordId)
	{
		// Writes through the private Id setter rather than a StoreId method; the effect on id is
		// the same.
		Id = recordId;
	}

	/// <summary>
	/// Overwrites id with no check, so a later call replaces any earlier value; RecordId is a
	/// struct, so the stored copy does not change when the caller's variable does.
	/// </summary>
	private void StoreId05(RecordId value)
	{
		id = value;
	}

	public static RecordRef CreateRef06(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId07(recordId);
		return recordRef;
	}

	public RecordId ReadId07()
	{
		return id;
	}

	public RecordId ReadId08()
	{
		return id;
	}

	/// <summary>
	/// Takes no arguments and assigns nothing, leaving id at default(RecordId) until one of the
	/// InitId methods runs.
	/// </summary>
	public RecordRef()
	{
	}

	private void StoreId08(RecordId value)
	{
		id = value;
	}

	public RecordId ReadId09()
	{
		return id;
	}

	public RecordId ReadId10()
	{
		return id;
	}

	/// <summary>
	/// Serves as the init step for CreateRef07, CreateRef08, CreateRef18 and CreateRef23, storing
	/// through StoreId03, the same target that InitId06 and InitId11 use.
	/// </summary>
	private void InitId08(RecordId recordId)
	{
		StoreId03(recordId);
	}

	public RecordId ReadId11()
	{
		return id;
	}

	public static RecordRef CreateRef07(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId08(recordId);
		return recordRef;
	}

	private void InitId13(RecordId recordId)
	{
		StoreId07(recordId);
	}

	public static RecordRef CreateRef08(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId08(recordId);
		return recordRef;
	}

	public RecordId ReadId12()
	{
		return id;
	}

	public RecordId ReadId13()
	{
		return id;
	}

	public static RecordRef CreateRef09(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId01(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef10(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId09(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef11(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId10(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef12(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId03(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef13(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId10(recordId);
		return recordRef;
	}

	public RecordId ReadId14()
	{
		return id;
	}

	public static RecordRef CreateRef14(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId07(recordId);
		return recordRef;
	}

	public RecordId ReadId15()
	{
		return id;
	}

	public static RecordRef CreateRef15(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId11(recordId);
		return recordRef;
	}

	private void InitId10(RecordId recordId)
	{
		StoreId05(recordId);
	}

	public RecordId ReadId16()
	{
		return id;
	}

	private void InitId02(RecordId recordId)
	{
		Id = recordId;
	}

	public static RecordRef CreateRef16(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId03(recordId);
		return recordRef;
	}

	private void InitId01(RecordId recordId)
	{
		Id = recordId;
	}

	public RecordId ReadId17()
	{
		return id;
	}

	private void StoreId02(RecordId value)
	{
		id = value;
	}

	private void StoreId04(RecordId value)
	{
		id = value;
	}

	public RecordId ReadId18()
	{
		return id;
	}

	private void InitId14(RecordId recordId)
	{
		StoreId08(recordId);
	}

	private void StoreId01(RecordId value)
	{
		id = value;
	}

	private void StoreId06(RecordId value)
	{
		id = value;
	}

	private void StoreId07(RecordId value)
	{
		id = value;
	}

	private void InitId09(RecordId recordId)
	{
		StoreId02(recordId);
	}

	public static RecordRef CreateRef28(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId09(recordId);
		return recordRef;
	}

	public RecordId ReadId19()
	{
		return id;
	}

	public static RecordRef CreateRef17(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId11(recordId);
		return recordRef;
	}

	private void InitId05(RecordId recordId)
	{
		StoreId02(recordId);
	}

	public RecordId ReadId20()
	{
		return id;
	}

	public RecordId ReadId21()
	{
		return id;
	}

	/// <summary>
	/// Public read, private write: outside code can read the id but cannot replace it after a
	/// factory has set it.
	/// </summary>
	public RecordId Id
	{
		get
		{
			return id;
		}
		private set
		{
			id = value;
		}
	}

	public static RecordRef CreateRef18(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId08(recordId);
		return recordRef;
	}

	public RecordId ReadId22()
	{
		return id;
	}

	public static RecordRef CreateRef19(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId11(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef20(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId07(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef21(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId12(recordId);
		return recordRef;
	}

	/// <summary>
	/// Reached from CreateRef06, CreateRef14 and CreateRef20, and stores the value through
	/// StoreId04.
	/// </summary>
	private void InitId07(RecordId recordId)
	{
		StoreId04(recordId);
	}

	public static RecordRef CreateRef22(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId13(recordId);
		return recordRef;
	}

	private void StoreId03(RecordId value)
	{
		id = value;
	}

	public static RecordRef CreateRef23(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId08(recordId);
		return recordRef;
	}

	public RecordId ReadId23()
	{
		return id;
	}

	public static RecordRef CreateRef24(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId10(recordId);
		return recordRef;
	}

	private void InitId06(RecordId recordId)
	{
		StoreId03(recordId);
	}

	public RecordId ReadId24()
	{
		return id;
	}

	public RecordId ReadId25()
	{
		return id;
	}

	public static RecordRef CreateRef25(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		// Trace: CreateRef25(new RecordId(7)) rents an object, InitId14 passes the value on to
		// StoreId08, which sets id, so ReadId26() on the result returns a RecordId whose Value is
		// 7.
		recordRef.InitId14(recordId);
		return recordRef;
	}

	public RecordId ReadId26()
	{
		return id;
	}

	public RecordId ReadId27()
	{
		return id;
	}

	public static RecordRef CreateRef26(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		recordRef.InitId09(recordId);
		return recordRef;
	}

	public static RecordRef CreateRef27(RecordId recordId)
	{
		global::RecordRef recordRef = global::ObjectPool<global::RecordRef>.Rent();
		// Goes through InitId06 to StoreId03; as with every other CreateRef factory, the caller
		// gets back a pooled object whose Id equals recordId.
		recordRef.InitId06(recordId);
		return recordRef;
	}
}
