using com.tellaren.legend.net.protocol;

public class BuyItemGridResponse : GResponse
{
}
