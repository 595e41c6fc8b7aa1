/*
 * Snapshot conflict policies numbered from 1: LongestPlaytime 1 through HighestProgress 4.
 */
namespace Prime31 {
public enum GPGSnapshotConflictPolicy
{
	LongestPlaytime = 1,
	LastKnownGood,
	MostRecentlyModified,
	HighestProgress
}
}
