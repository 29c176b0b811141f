/*
 * Dungeon market purchase reply that declares no members of its own.
 */
using com.tellaren.legend.net.protocol;

public class BuyDungeonMarketGoodsResponse : GResponse
{
}
