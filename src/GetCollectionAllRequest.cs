/*
 * A request without arguments, built on GRequest with the number 1135.
 */
using com.tellaren.legend.net.protocol;

public class GetCollectionAllRequest : GRequest
{
	public GetCollectionAllRequest() : base(1135)
	{
	}
}
