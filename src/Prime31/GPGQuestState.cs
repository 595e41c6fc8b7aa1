/*
 * Six quest states, numbered 0 to 5 in declared order.
 */
namespace Prime31 {
public enum GPGQuestState
{
	Upcoming,
	Open,
	Accepted,
	Completed,
	Expired,
	Failed
}
}
