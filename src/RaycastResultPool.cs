/*
 * Wraps one RaycastResult in an event object taken from ObjectPool<RaycastResultPool>. Each static
 * Create variant rents an instance, then passes the argument through a private Apply method to a
 * SetResult method or the Result setter, which writes it into the single result field before the
 * instance is returned. Every one of those paths ends in the same assignment, so all Create
 * variants yield an object holding the passed value. Every ReadResult method and the Result getter
 * hand back that field.
 */
using UnityEngine;

public class RaycastResultPool : EventBase
{
	/// <summary>
	/// This is the only state, and each Create call overwrites it, so a rented instance reflects
	/// the latest argument whatever it held before. Assigning the struct copies its two fields, but
	/// the hits list itself stays shared with the caller.
	/// </summary>
	private RaycastResult result;

	/// <summary>
	/// Returns a copy of the stored struct; changing that copy does not touch this object, although
	/// its Hits list is the same instance.
	/// </summary>
	public RaycastResult ReadResult1()
	{
		return this.result;
	}

	/// <summary>
	/// The instance is rented first and only then written: Apply3 routes the argument through
	/// SetResult8 into result.
	/// </summary>
	public static RaycastResultPool Create1(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply3(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create2(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply11(raycastResult);
		return pooled;
	}

	/// <summary>
	/// Like each SetResult method, this writes straight to the field without checks, so a default
	/// RaycastResult with a null hit list is stored as given.
	/// </summary>
	private void SetResult1(RaycastResult value)
	{
		this.result = value;
	}

	public RaycastResult ReadResult2()
	{
		return this.result;
	}

	public RaycastResult ReadResult3()
	{
		return this.result;
	}

	private void SetResult2(RaycastResult value)
	{
		this.result = value;
	}

	/// <summary>
	/// Create3 runs Apply15, which writes through SetResult9, so the caller receives the rented
	/// object already holding the argument.
	/// </summary>
	public static RaycastResultPool Create3(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply15(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create4(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply14(raycastResult);
		return pooled;
	}

	private void SetResult3(RaycastResult value)
	{
		this.result = value;
	}

	/// <summary>
	/// Forwards to SetResult7. The Apply layer adds no checks, so the stored value matches what
	/// ApplyResult would store.
	/// </summary>
	private void Apply1(RaycastResult raycastResult)
	{
		this.SetResult7(raycastResult);
	}

	private void Apply2(RaycastResult raycastResult)
	{
		this.SetResult3(raycastResult);
	}

	public RaycastResult ReadResult4()
	{
		return this.result;
	}

	/// <summary>
	/// Takes the same route as Create4: Apply14, then SetResult1.
	/// </summary>
	public static RaycastResultPool Create5(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply14(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create6(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply19(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult5()
	{
		return this.result;
	}

	private void Apply3(RaycastResult raycastResult)
	{
		this.SetResult8(raycastResult);
	}

	private void Apply4(RaycastResult raycastResult)
	{
		this.SetResult5(raycastResult);
	}

	public static RaycastResultPool Create7(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply16(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create8(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply12(raycastResult);
		return pooled;
	}

	private void Apply5(RaycastResult raycastResult)
	{
		this.SetResult7(raycastResult);
	}

	public static RaycastResultPool Create9(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply8(raycastResult);
		return pooled;
	}

	/// <summary>
	/// Shares Apply8 with Create9. Both end in SetResult3, the same setter Apply2 uses for
	/// Create15.
	/// </summary>
	public static RaycastResultPool Create10(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply8(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult6()
	{
		return this.result;
	}

	public RaycastResult ReadResult7()
	{
		return this.result;
	}

	private void Apply6(RaycastResult raycastResult)
	{
		this.SetResult2(raycastResult);
	}

	public RaycastResult ReadResult8()
	{
		return this.result;
	}

	private void SetResult4(RaycastResult value)
	{
		this.result = value;
	}

	public static RaycastResultPool Create11(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply6(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult9()
	{
		return this.result;
	}

	private void Apply7(RaycastResult raycastResult)
	{
		this.SetResult4(raycastResult);
	}

	/// <summary>
	/// Goes through Apply17 and then SetResult11; this is the only path into SetResult11.
	/// </summary>
	public static RaycastResultPool Create12(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply17(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create13(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply6(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create14(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply9(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create15(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply2(raycastResult);
		return pooled;
	}

	/// <summary>
	/// Reads are public and writes are private, so outside code can read the stored result but only
	/// the Create factories, through Apply and SetResult, can replace it.
	/// </summary>
	public RaycastResult Result
	{
		get
		{
			return this.result;
		}
		private set
		{
			this.result = value;
		}
	}

	public RaycastResult ReadResult10()
	{
		return this.result;
	}

	public static RaycastResultPool Create16(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply7(raycastResult);
		return pooled;
	}

	private void SetResult5(RaycastResult value)
	{
		this.result = value;
	}

	public RaycastResult ReadResult11()
	{
		return this.result;
	}

	public RaycastResult ReadResult12()
	{
		return this.result;
	}

	public RaycastResult ReadResult13()
	{
		return this.result;
	}

	private void Apply8(RaycastResult raycastResult)
	{
		this.SetResult3(raycastResult);
	}

	private void Apply9(RaycastResult raycastResult)
	{
		this.SetResult5(raycastResult);
	}

	private void SetResult6(RaycastResult value)
	{
		this.result = value;
	}

	public static RaycastResultPool Create17(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply3(raycastResult);
		return pooled;
	}

	/// <summary>
	/// Apply10 feeds SetResult10, and both Create19 and Create26 take this route.
	/// </summary>
	private void Apply10(RaycastResult raycastResult)
	{
		this.SetResult10(raycastResult);
	}

	/// <summary>
	/// Used by Create. It goes through the private Result setter, which ends in the same field
	/// assignment as the SetResult methods.
	/// </summary>
	private void ApplyResult(RaycastResult raycastResult)
	{
		this.Result = raycastResult;
	}

	/// <summary>
	/// Apply11 hands off to SetResult6, the route Create2 takes.
	/// </summary>
	private void Apply11(RaycastResult raycastResult)
	{
		this.SetResult6(raycastResult);
	}

	private void Apply12(RaycastResult raycastResult)
	{
		this.SetResult12(raycastResult);
	}

	public RaycastResult ReadResult14()
	{
		return this.result;
	}

	private void Apply13(RaycastResult raycastResult)
	{
		this.SetResult7(raycastResult);
	}

	private void SetResult7(RaycastResult value)
	{
		this.result = value;
	}

	/// <summary>
	/// Apply18 reaches SetResult4, the same setter Apply7 uses for Create16.
	/// </summary>
	public static RaycastResultPool Create18(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply18(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult15()
	{
		return this.result;
	}

	private void Apply14(RaycastResult raycastResult)
	{
		this.SetResult1(raycastResult);
	}

	private void Apply15(RaycastResult raycastResult)
	{
		this.SetResult9(raycastResult);
	}

	public static RaycastResultPool Create19(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply10(raycastResult);
		return pooled;
	}

	/// <summary>
	/// For example, Create(r) rents an instance, sets result to r and returns it, so
	/// pooled.Result.Hits is the very list held inside r.
	/// </summary>
	public static RaycastResultPool Create(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.ApplyResult(raycastResult);
		return pooled;
	}

	private void SetResult8(RaycastResult value)
	{
		this.result = value;
	}

	/// <summary>
	/// Apply4 hands off to SetResult5, which Apply9 (used by Create14) and Apply16 (used by
	/// Create7) also use.
	/// </summary>
	public static RaycastResultPool Create20(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply4(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult16()
	{
		return this.result;
	}

	public static RaycastResultPool Create21(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply1(raycastResult);
		return pooled;
	}

	/// <summary>
	/// Create21, Create22, Create23 and Create25 all end in SetResult7, via Apply1, Apply13 and
	/// Apply5.
	/// </summary>
	public static RaycastResultPool Create22(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply13(raycastResult);
		return pooled;
	}

	public static RaycastResultPool Create23(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply5(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult17()
	{
		return this.result;
	}

	private void SetResult9(RaycastResult value)
	{
		this.result = value;
	}

	private void SetResult10(RaycastResult value)
	{
		this.result = value;
	}

	public RaycastResult ReadResult18()
	{
		return this.result;
	}

	private void Apply16(RaycastResult raycastResult)
	{
		this.SetResult5(raycastResult);
	}

	private void SetResult11(RaycastResult value)
	{
		this.result = value;
	}

	private void Apply17(RaycastResult raycastResult)
	{
		this.SetResult11(raycastResult);
	}

	private void SetResult12(RaycastResult value)
	{
		this.result = value;
	}

	/// <summary>
	/// Follows the same path as Create8, through Apply12 and SetResult12, a setter that Apply19
	/// also uses for Create6.
	/// </summary>
	public static RaycastResultPool Create24(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply12(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult19()
	{
		return this.result;
	}

	public static RaycastResultPool Create25(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply5(raycastResult);
		return pooled;
	}

	public RaycastResult ReadResult20()
	{
		return this.result;
	}

	private void Apply18(RaycastResult raycastResult)
	{
		this.SetResult4(raycastResult);
	}

	public static RaycastResultPool Create26(RaycastResult raycastResult)
	{
		RaycastResultPool pooled = ObjectPool<RaycastResultPool>.Rent();
		pooled.Apply10(raycastResult);
		return pooled;
	}

	/// <summary>
	/// Like the other forwarding methods, this has no effect beyond replacing result.
	/// </summary>
	private void Apply19(RaycastResult raycastResult)
	{
		this.SetResult12(raycastResult);
	}
}
