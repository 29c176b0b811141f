/*
 * Request with code 1098 carrying the chosen package id as argument.
 */
using com.tellaren.legend.net.protocol;

public class FiendMarketRequest : GRequest
{
	public FiendMarketRequest(int packageId) : base(1098, packageId)
	{
	}
}
