/*
 * ContentRecord is a pooled event object that carries a single RangeInfo value. Every static
 * factory rents an instance from ObjectPool<ContentRecord> and then runs one private Init method.
 * Each Init path ends by writing the given range into the payload field, either through a small
 * setter helper or through the private Payload setter. All public read methods and the Payload
 * getter return that same field, so which factory or reader a caller picks makes no difference to
 * the value seen.
 */
using UnityEngine;

public class ContentRecord : EventBase
{
  /// <summary>
  /// The attribute hides this field from debugger variable views, so inspect the Payload property
  /// instead. Because RangeInfo is a struct, the record holds its own copy, and later changes to
  /// the caller's variable do not reach it.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  private RangeInfo payload;

  public RangeInfo GetPayload()
  {
    return this.payload;
  }

  public static ContentRecord CreateFromPayload(RangeInfo range)
  {
    // Rent comes first and initialisation second, and the record is handed back only after its
    // payload holds range.
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitFromSource(range);
    return record;
  }

  public static ContentRecord CreateWithPayload(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitWithPayload(range);
    return record;
  }

  public static ContentRecord CreateFromSource(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitFromSource(range);
    return record;
  }

  public static ContentRecord CreateFromRecord(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitFromRecord(range);
    return record;
  }

  public RangeInfo FetchPayload()
  {
    return this.payload;
  }

  private void InitWithStore(RangeInfo range)
  {
    StorePayload(range);
  }

  /// <summary>
  /// PutPayload, AssignPayload, StorePayload, CopyPayload, CommitPayload and ChangePayload each do
  /// the same plain field write. The factory chosen only decides which of them runs.
  /// </summary>
  private void PutPayload(RangeInfo value)
  {
    this.payload = value;
  }

  public RangeInfo ReadPayload()
  {
    return this.payload;
  }

  public static ContentRecord BuildFromPayload(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitFromPayload(range);
    return record;
  }

  public static ContentRecord BuildWithStore(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitWithStore(range);
    return record;
  }

  public static ContentRecord BuildFromSource(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitFromSource(range);
    return record;
  }

  public RangeInfo Payload
  {
    get
    {
      return this.payload;
    }
    // The setter is private, so the payload can be written only from inside this class, through
    // the init paths; outside code can only read it.
    private set
    {
      this.payload = value;
    }
  }

  public static ContentRecord BuildWithPayload(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitWithPayload(range);
    return record;
  }

  private void AssignPayload(RangeInfo value)
  {
    this.payload = value;
  }

  private void InitFromSource(RangeInfo range)
  {
    AssignPayload(range);
  }

  private void InitFromPayload(RangeInfo range)
  {
    PutPayload(range);
  }

  public RangeInfo LoadPayload()
  {
    return this.payload;
  }

  private void StorePayload(RangeInfo value)
  {
    this.payload = value;
  }

  private void CopyPayload(RangeInfo value)
  {
    this.payload = value;
  }

  public RangeInfo PeekPayload()
  {
    return this.payload;
  }

  public static ContentRecord BuildWithCommit(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitWithCommit(range);
    return record;
  }

  private void InitWithCommit(RangeInfo range)
  {
    CommitPayload(range);
  }

  private void InitFromRecord(RangeInfo range)
  {
    CopyPayload(range);
  }

  private void InitWithPayload(RangeInfo range)
  {
    // This goes through the private Payload setter rather than a helper, but the end state matches
    // every other init method.
    Payload = range;
  }

  public RangeInfo QueryPayload()
  {
    return this.payload;
  }

  public static ContentRecord MakeFromSource(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitFromSource(range);
    return record;
  }

  public static ContentRecord MakeWithPut(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitWithPut(range);
    return record;
  }

  public RangeInfo ObtainPayload()
  {
    return this.payload;
  }

  private void InitWithChange(RangeInfo range)
  {
    ChangePayload(range);
  }

  public static ContentRecord MakeWithChange(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    record.InitWithChange(range);
    return record;
  }

  private void InitWithPut(RangeInfo range)
  {
    PutPayload(range);
  }

  private void CommitPayload(RangeInfo value)
  {
    this.payload = value;
  }

  public RangeInfo ResolvePayload()
  {
    return this.payload;
  }

  public RangeInfo RetrievePayload()
  {
    return this.payload;
  }

  public RangeInfo TakePayload()
  {
    return this.payload;
  }

  public RangeInfo SnapshotPayload()
  {
    return this.payload;
  }

  public static ContentRecord MakeFromChange(RangeInfo range)
  {
    ContentRecord record = ObjectPool<ContentRecord>.Rent();
    // This calls InitWithChange, the same path MakeWithChange uses, so both factories yield
    // identical records.
    record.InitWithChange(range);
    return record;
  }

  private void ChangePayload(RangeInfo value)
  {
    this.payload = value;
  }
}
