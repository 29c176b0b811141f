/*
 * Collection shop purchase reply with no members beyond GResponse.
 */
using com.tellaren.legend.net.protocol;

public class CollectionShopBuyItemResponse : GResponse
{
}
