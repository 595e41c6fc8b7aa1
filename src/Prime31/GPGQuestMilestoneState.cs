/*
 * Three milestone states, zero-based, running from NotCompleted to Claimed.
 */
namespace Prime31 {
public enum GPGQuestMilestoneState
{
	NotCompleted,
	CompletedNotClaimed,
	Claimed
}
}
