/*
 * Reply for dungeon activity Trevi goods that adds no members to GResponse.
 */
using com.tellaren.legend.net.protocol;

public class BuyDungeonActivityTreviGoodsResponse : GResponse
{
}
