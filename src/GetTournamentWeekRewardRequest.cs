/*
 * A request without arguments, built on GRequest with the number 1102.
 */
using com.tellaren.legend.net.protocol;

public class GetTournamentWeekRewardRequest : GRequest
{
	public GetTournamentWeekRewardRequest() : base(1102)
	{
	}
}
