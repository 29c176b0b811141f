/*
 * Energy purchase request that sends code 1016 with no arguments.
 */
using com.tellaren.legend.net.protocol;

public class BuyEnergyRequest : GRequest
{
	public BuyEnergyRequest() : base(1016)
	{
	}
}
