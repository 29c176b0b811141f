/*
 * A request without arguments, built on GRequest with the number 1139.
 */
using com.tellaren.legend.net.protocol;

public class GetCollectionTopRankRequest : GRequest
{
	public GetCollectionTopRankRequest() : base(1139)
	{
	}
}
