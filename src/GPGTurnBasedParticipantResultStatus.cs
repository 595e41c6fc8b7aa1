/// <summary>
/// Six participant result values, zero-based: Win is 0 and Disagreed is 5.
/// </summary>
public enum GPGTurnBasedParticipantResultStatus
{
	Win,
	Loss,
	Tie,
	None,
	Disconnect,
	Disagreed
}
