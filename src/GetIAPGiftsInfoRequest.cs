/*
 * A request without arguments, built on GRequest with the number 1092.
 */
using com.tellaren.legend.net.protocol;

public class GetIAPGiftsInfoRequest : GRequest
{
	public GetIAPGiftsInfoRequest() : base(1092)
	{
	}
}
