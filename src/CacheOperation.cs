/// <summary>
/// Byte-coded cache operations. Three legacy ones are obsolete, and slice operations start at 10,
/// leaving 8 and 9 unused.
/// </summary>
public enum CacheOperation : byte {
	DoNotCache,
	[System.Obsolete]
	MergeCache,
	[System.Obsolete]
	ReplaceCache,
	[System.Obsolete]
	RemoveCache,
	AddToRoomCache,
	AddToRoomCacheGlobal,
	RemoveFromRoomCache,
	RemoveFromRoomCacheForActorsLeft,
	SliceIncreaseIndex = 10,
	SliceSetIndex,
	SlicePurgeIndex,
	SlicePurgeUpToIndex
}
