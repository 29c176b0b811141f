using com.tellaren.legend.net.protocol;

public class BuyIAPResponse : GResponse
{
}
