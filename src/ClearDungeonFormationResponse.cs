/*
 * Reply to clearing a dungeon formation that adds nothing to GResponse.
 */
using com.tellaren.legend.net.protocol;

public class ClearDungeonFormationResponse : GResponse
{
}
