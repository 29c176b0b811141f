/*
 * Request that sends the id of the daily level whose times are bought.
 */
using com.tellaren.legend.net.protocol;

public class BuyDailyLevelTimesRequest : GRequest
{
	public BuyDailyLevelTimesRequest(int levelId) : base(1149, levelId)
	{
	}
}
