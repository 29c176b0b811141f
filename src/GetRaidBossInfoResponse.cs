/*
 * Exposes a reply's raid boss from field 1 and its damage records from field 2.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class GetRaidBossInfoResponse : GResponse
{
	public PRaidBoss raidBoss
	{
		get
		{
			return Get(1) as PRaidBoss;
		}
	}

	public List<PRaidBossDamage> damageList
	{
		get
		{
			return GetList<PRaidBossDamage>(2);
		}
	}
}
