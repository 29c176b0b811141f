using com.tellaren.legend.net.protocol;

/// <summary>
/// Buys the goods of one item market slot.
/// </summary>
public class BuyItemMarketRequest : GRequest
{
	public BuyItemMarketRequest(GoodsData goodsData) : base(1061, goodsData.id)
	{
	}
}
