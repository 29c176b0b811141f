/*
 * Sends the level, the friend's id and position, and the formation under code 1032.
 */
using com.tellaren.legend.net.protocol;

public class StartPropLevelRequest : GRequest
{
	public StartPropLevelRequest(int levelId, sbyte[] friendId, int friendPos, FormationList formation) : base(1032, levelId, friendId, friendPos, formation.id, formation.positions)
	{
	}
}
