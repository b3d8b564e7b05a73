/*
 * KindedId pairs an integer id with a TeamSide kind in an immutable value type. Both fields are
 * readonly and are set only by the two constructors; every other member is a getter that returns
 * one of them unchanged.
 */
using UnityEngine;

public struct KindedId
{
  /// <summary>
  /// A default KindedId, such as an unset array element, has id 0 and kind (TeamSide)0, since
  /// struct fields start zeroed.
  /// </summary>
  private readonly int id;
  private readonly TeamSide kind;

  public TeamSide GetKind()
  {
    return this.kind;
  }

  public TeamSide ReadKind()
  {
    return this.kind;
  }

  public int GetId()
  {
    return this.id;
  }

  public int Id => this.id;

  public int ReadId()
  {
    return this.id;
  }

  public TeamSide PeekKind()
  {
    return this.kind;
  }

  public TeamSide FetchKind()
  {
    return this.kind;
  }

  public TeamSide QueryKind()
  {
    return this.kind;
  }

  public int PeekId()
  {
    return this.id;
  }

  public TeamSide LookupKind()
  {
    return this.kind;
  }

  public int FetchId()
  {
    return this.id;
  }

  public TeamSide LookupKindValue()
  {
    return this.kind;
  }

  public int QueryId()
  {
    return this.id;
  }

  public TeamSide ObtainKind()
  {
    return this.kind;
  }

  public TeamSide Kind => this.kind;

  public TeamSide SnapshotKind()
  {
    return this.kind;
  }

  public int LookupId()
  {
    return this.id;
  }

  /// <summary>
  /// kindValue is cast to TeamSide with no range check, so an int that matches no named TeamSide
  /// member is stored as is; for example, new KindedId(5, 7) keeps id 5 and kind (TeamSide)7.
  /// </summary>
  public KindedId(int id, int kindValue)
  {
    this.id = id;
    this.kind = (TeamSide) kindValue;
  }

  public KindedId(int id, TeamSide kind)
  {
    this.id = id;
    this.kind = kind;
  }

  public int ObtainId()
  {
    return this.id;
  }

  public TeamSide CurrentKind()
  {
    return this.kind;
  }

  public TeamSide ResolveKind()
  {
    return this.kind;
  }

  public TeamSide RetrieveKind()
  {
    return this.kind;
  }

  public int SnapshotId()
  {
    return this.id;
  }

  public TeamSide TakeKind()
  {
    return this.kind;
  }

  public TeamSide LoadKind()
  {
    return this.kind;
  }

  public int CurrentId()
  {
    return this.id;
  }

  public TeamSide ReadKindValue()
  {
    return this.kind;
  }

  public TeamSide PeekKindValue()
  {
    return this.kind;
  }

  public int ResolveId()
  {
    return this.id;
  }

  public int RetrieveId()
  {
    return this.id;
  }

  public TeamSide FetchKindValue()
  {
    return this.kind;
  }

  public int TakeId()
  {
    return this.id;
  }

  public TeamSide QueryKindValue()
  {
    return this.kind;
  }

  public int LoadId()
  {
    return this.id;
  }
}
