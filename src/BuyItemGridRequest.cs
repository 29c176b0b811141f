/*
 * Request that sends the number of item slots to buy, under code 1020.
 */
using com.tellaren.legend.net.protocol;

public class BuyItemGridRequest : GRequest
{
	public BuyItemGridRequest(int count) : base(1020, count)
	{
	}
}
