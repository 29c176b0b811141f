/*
 * A request without arguments, built on GRequest with the number 1106.
 */
using com.tellaren.legend.net.protocol;

public class GetTournamentDataRequest : GRequest
{
	public GetTournamentDataRequest() : base(1106)
	{
	}
}
