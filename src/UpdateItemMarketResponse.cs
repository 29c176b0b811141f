using com.tellaren.legend.net.protocol;

public class UpdateItemMarketResponse : GResponse
{
}
