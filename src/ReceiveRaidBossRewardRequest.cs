/*
 * Sends a raid boss id string under code 1144, ProtocolID's ReceiveRaidBossRewardResponse.
 */
using com.tellaren.legend.net.protocol;

public class ReceiveRaidBossRewardRequest : GRequest
{
	public ReceiveRaidBossRewardRequest(string raidBossId) : base(1144, raidBossId)
	{
	}
}
