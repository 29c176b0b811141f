using com.tellaren.legend.net.protocol;

public class GoldExchangeResponse : GResponse
{
}
