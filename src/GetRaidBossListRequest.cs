/*
 * A request without arguments, built on GRequest with the number 1141.
 */
using com.tellaren.legend.net.protocol;

public class GetRaidBossListRequest : GRequest
{
	public GetRaidBossListRequest() : base(1141)
	{
	}
}
