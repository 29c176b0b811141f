/*
 * A request without arguments, built on GRequest with the number 1012.
 */
using com.tellaren.legend.net.protocol;

public class GetPlayerDataRequest : GRequest
{
	public GetPlayerDataRequest() : base(1012)
	{
	}
}
