/// <summary>
/// Two queue modes: Flush is 0 and Add is 1.
/// </summary>
public enum TTSQueueMode
{
	Flush,
	Add
}
