/*
 * Wraps each raid boss damage entry as an IconView. When the icon is displayed, the entry and the
 * discoverer pid go to the ComRaidBossDamageItem found under the bound icon.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;

public class LegendRaidBossDamageIcon : IconView 
{
	private ComRaidBossDamageItem m_ComRaidBoss;
	private PRaidBossDamage pRaidBoss;
	private sbyte[] finderPid;

	public LegendRaidBossDamageIcon(PRaidBossDamage raidBoss,sbyte[] pid)
	{
		pRaidBoss = raidBoss;
		finderPid = pid;
	}

	public override void OnView()
	{
		m_ComRaidBoss = comIcon.GetComponentInChildren<ComRaidBossDamageItem>();
		// The component is looked up again on every OnView, because the bound comIcon can differ
		// between calls.
		m_ComRaidBoss.SetData(pRaidBoss,finderPid);
	}

	public static List<IconView> Create(List<PRaidBossDamage> charalist, sbyte[] pid)
	{
		var list = new List<IconView>();
		foreach (var pitem in charalist)
		{
			// Every icon built here shares the same pid array.
			IconView item = new LegendRaidBossDamageIcon(pitem,pid);
			item.obj = pitem;
			list.Add(item);
		}
		return list;
	}
}
