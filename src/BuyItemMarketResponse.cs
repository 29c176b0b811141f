using com.tellaren.legend.net.protocol;

public class BuyItemMarketResponse : GResponse
{
}
