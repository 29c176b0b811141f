/*
 * Dungeon Trevi goods reply, a bare GResponse subclass without added members.
 */
using com.tellaren.legend.net.protocol;

public class BuyDungeonTreviGoodsResponse : GResponse
{
}
