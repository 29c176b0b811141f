/*
 * Sends the level, the friend's id and position, and the formation under code 1031.
 */
using com.tellaren.legend.net.protocol;

public class StartDailyLevelRequest : GRequest
{
	public StartDailyLevelRequest(int levelId, sbyte[] friendId, int friendPos, FormationList formation) : base(1031, levelId, friendId, friendPos, formation.id, formation.positions)
	{
	}
}
