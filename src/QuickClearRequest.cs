/*
 * Sends a level id and a count of times under request code 1083.
 */
using com.tellaren.legend.net.protocol;

public class QuickClearRequest : GRequest
{
	public QuickClearRequest(int levelId, int times) : base(1083, levelId, times)
	{
	}
}
