/*
 * Request sent with code 1060 and no further arguments.
 */
using com.tellaren.legend.net.protocol;

public class UpdateItemMarketRequest : GRequest
{
	public UpdateItemMarketRequest() : base(1060)
	{
	}
}
