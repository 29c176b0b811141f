/*
 * Gacha purchase reply that adds nothing to the GResponse base.
 */
using com.tellaren.legend.net.protocol;

public class BuyGachaResponse : GResponse
{
}
