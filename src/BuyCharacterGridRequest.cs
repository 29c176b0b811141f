/*
 * Request that sends the number of character slots to buy, under code 1019.
 */
using com.tellaren.legend.net.protocol;

public class BuyCharacterGridRequest : GRequest
{
	public BuyCharacterGridRequest(int count) : base(1019, count)
	{
	}
}
