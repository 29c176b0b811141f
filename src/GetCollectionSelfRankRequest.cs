/*
 * A request without arguments, built on GRequest with the number 1138.
 */
using com.tellaren.legend.net.protocol;

public class GetCollectionSelfRankRequest : GRequest
{
	public GetCollectionSelfRankRequest() : base(1138)
	{
	}
}
