/*
 * RangeInfo describes a span between two endpoints, each an index paired with a TeamSide, plus an
 * integer weight and an active flag. All six fields are readonly and set once by the constructor,
 * so a value never changes after creation and can be copied freely, as ContentRecord does when
 * storing it. The remaining members only return single fields.
 */
using UnityEngine;

public struct RangeInfo
{
  /// <summary>
  /// default(RangeInfo) has both indices and the weight at 0, both kinds at (TeamSide)0 and
  /// isActive false, so an unset value reads as inactive.
  /// </summary>
  private readonly int startIndex;
  private readonly TeamSide startKind;
  private readonly int endIndex;
  private readonly TeamSide endKind;
  private readonly int weight;
  private readonly bool isActive;

  public int GetStartIndex()
  {
    return this.startIndex;
  }

  public TeamSide StartKind => this.startKind;

  public int ReadStartIndex()
  {
    return this.startIndex;
  }

  public int GetEndIndex()
  {
    return this.endIndex;
  }

  public bool GetIsActive()
  {
    return this.isActive;
  }

  public int ReadEndIndex()
  {
    return this.endIndex;
  }

  public int GetWeight()
  {
    return this.weight;
  }

  public TeamSide GetStartKind()
  {
    return this.startKind;
  }

  public int ReadWeight()
  {
    return this.weight;
  }

  public TeamSide EndKind => this.endKind;

  public int PeekWeight()
  {
    return this.weight;
  }

  public bool ReadIsActive()
  {
    return this.isActive;
  }

  public int PeekEndIndex()
  {
    return this.endIndex;
  }

  public TeamSide ReadStartKind()
  {
    return this.startKind;
  }

  public int StartIndex => this.startIndex;

  public int Weight => this.weight;

  public bool PeekIsActive()
  {
    return this.isActive;
  }

  public bool IsActive => this.isActive;

  /// <summary>
  /// Values are stored exactly as given, with no ordering or sign check; new RangeInfo(8, a, 3, b,
  /// -1, true) keeps start 8, end 3 and weight -1.
  /// </summary>
  public RangeInfo(int startIndex, TeamSide startKind, int endIndex, TeamSide endKind, int weight, bool isActive)
  {
    this.startIndex = startIndex;
    this.startKind = startKind;
    this.endIndex = endIndex;
    this.endKind = endKind;
    this.weight = weight;
    this.isActive = isActive;
  }

  public int FetchWeight()
  {
    return this.weight;
  }

  public int QueryWeight()
  {
    return this.weight;
  }

  public int PeekStartIndex()
  {
    return this.startIndex;
  }

  public int FetchStartIndex()
  {
    return this.startIndex;
  }

  public int QueryStartIndex()
  {
    return this.startIndex;
  }

  public int LookupStartIndex()
  {
    return this.startIndex;
  }

  public bool QueryIsActive()
  {
    return this.isActive;
  }

  public int EndIndex => this.endIndex;

  public bool LookupIsActive()
  {
    return this.isActive;
  }

  public TeamSide PeekStartKind()
  {
    return this.startKind;
  }

  public int FetchEndIndex()
  {
    return this.endIndex;
  }

  public int ObtainStartIndex()
  {
    return this.startIndex;
  }

  public int SnapshotStartIndex()
  {
    return this.startIndex;
  }

  public TeamSide FetchStartKind()
  {
    return this.startKind;
  }
}
