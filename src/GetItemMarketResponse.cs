using com.tellaren.legend.net.protocol;

public class GetItemMarketResponse : GResponse
{
}
