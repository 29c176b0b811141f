using com.tellaren.legend.net.protocol;

public class BuyEnergyResponse : GResponse
{
}
