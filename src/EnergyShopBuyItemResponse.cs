/*
 * Declares no members, so GResponse alone defines how this reply behaves.
 */
using com.tellaren.legend.net.protocol;

public class EnergyShopBuyItemResponse : GResponse
{
}
