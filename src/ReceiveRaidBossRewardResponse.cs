/*
 * Reads value 1 as PPlayer and value 2 as PChest; a mismatched type reads as null.
 */
using com.tellaren.legend.net.protocol;

public class ReceiveRaidBossRewardResponse : GResponse
{
	public PPlayer Player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}

	public PChest Pchest
	{
		get
		{
			return Get(2) as PChest;
		}
	}
}
