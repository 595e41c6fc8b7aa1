/// <summary>
/// Four per-user match states, numbered 0 to 3 in declared order.
/// </summary>
public enum GPGTurnBasedUserMatchStatus
{
	Invited,
	AwaitingTurn,
	YourTurn,
	MatchCompleted
}
