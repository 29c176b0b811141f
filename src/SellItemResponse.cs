using com.tellaren.legend.net.protocol;

public class SellItemResponse : GResponse
{
}
