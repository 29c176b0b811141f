/*
 * Sends code 1093 with the level and formation, with a null friend id and friend position -1.
 */
using com.tellaren.legend.net.protocol;

public class StartMainCharacterBattleRequest : GRequest
{
	public StartMainCharacterBattleRequest(int levelId, FormationList formation) : base(1093, levelId, null, -1, formation.id, formation.positions)
	{
	}
}
