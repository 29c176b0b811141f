/*
 * A request without arguments, built on GRequest with the number 1015.
 */
using com.tellaren.legend.net.protocol;

public class GetSixManRequest : GRequest
{
	public GetSixManRequest() : base(1015)
	{
	}
}
