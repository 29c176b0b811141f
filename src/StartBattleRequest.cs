/*
 * Sends the level, the friend, the formation, and BattleOriginalInfo's difficulty as it stands
 * now, under code 1014.
 */
using com.tellaren.legend.net.protocol;

public class StartBattleRequest : GRequest
{
	public StartBattleRequest(int levelId, sbyte[] friendId, int friendPos, FormationList formation) : base(1014, levelId, friendId, friendPos, formation.id, formation.positions, BattleOriginalInfo.GetInstance().Diffculty)
	{
	}
}
