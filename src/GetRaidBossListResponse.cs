/*
 * Exposes field 1 of the reply as a list of raid bosses.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class GetRaidBossListResponse : GResponse
{
	public List<PRaidBoss> raidBossList
	{
		get
		{
			return GetList<PRaidBoss>(1);
		}
	}
}
