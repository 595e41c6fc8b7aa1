/// <summary>
/// Six match states, numbered from zero in declared order, AutoMatching through Deleted.
/// </summary>
public enum GPGTurnBasedMatchStatus
{
	AutoMatching,
	Active,
	Complete,
	Canceled,
	Expired,
	Deleted
}
