/*
 * A request carrying one raid boss id string, passed with 1142.
 */
using com.tellaren.legend.net.protocol;

public class GetRaidBossInfoRequest : GRequest
{
	public GetRaidBossInfoRequest(string raidBossId) : base(1142, raidBossId)
	{
	}
}
