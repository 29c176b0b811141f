/*
 * Dungeon chest purchase reply with nothing beyond GResponse itself.
 */
using com.tellaren.legend.net.protocol;

public class BuyDungeonChestResponse : GResponse
{
}
