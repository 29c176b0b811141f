/*
 * Sends the raid boss id string and the formation under code 1143.
 */
using com.tellaren.legend.net.protocol;

public class StartRaidBossBattleRequest : GRequest
{
	public StartRaidBossBattleRequest(string raidBossId, FormationList formation) : base(1143, raidBossId, formation.id, formation.positions)
	{
	}
}
