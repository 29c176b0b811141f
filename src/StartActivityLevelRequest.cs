/*
 * Sends the level, the friend's id and position, and the formation under code 1033.
 */
using com.tellaren.legend.net.protocol;

public class StartActivityLevelRequest : GRequest
{
	public StartActivityLevelRequest(int levelId, sbyte[] friendId, int friendPos, FormationList formation) : base(1033, levelId, friendId, friendPos, formation.id, formation.positions)
	{
	}
}
