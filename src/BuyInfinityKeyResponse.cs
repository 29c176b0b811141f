/*
 * Infinity key purchase reply, declared with no members beyond GResponse.
 */
using com.tellaren.legend.net.protocol;

public class BuyInfinityKeyResponse : GResponse
{
}
