/*
 * Reply whose value 1, cast with as, is a PPlayer, or null for any other type.
 */
using com.tellaren.legend.net.protocol;

public class BuyDailyLevelTimesResponse : GResponse
{
	public PPlayer Player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}
}
