/*
 * A request without arguments, built on GRequest with the number 1059.
 */
using com.tellaren.legend.net.protocol;

public class GetItemMarketRequest : GRequest
{
	public GetItemMarketRequest() : base(1059)
	{
	}
}
