/*
 * Sends a level id to the server under request code 1124.
 */
using com.tellaren.legend.net.protocol;

public class PropLockDailyLevelRequest : GRequest
{
	public PropLockDailyLevelRequest(int levelId) : base(1124, levelId)
	{
	}
}
