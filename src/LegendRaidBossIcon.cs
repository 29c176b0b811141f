/*
 * Adapts RaidBossData records to list icons that drive a ComRaidBossItem. The icon relays the
 * row's button click to an OnOpenRaidBossInfo callback supplied when the list is built.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;

public class LegendRaidBossIcon : IconView 
{
	private ComRaidBossItem m_ComRaidBoss;
	private RaidBossData pRaidBoss;
	public delegate void onOpenRaidBossInfo(string raidBossId);
	public onOpenRaidBossInfo OnOpenRaidBossInfo;

	public LegendRaidBossIcon(RaidBossData raidBoss)
	{
		pRaidBoss = raidBoss;
	}

	public override void OnView()
	{
		m_ComRaidBoss = comIcon.GetComponentInChildren<ComRaidBossItem>();
		// Show runs before the callback is attached.
		m_ComRaidBoss.Show(pRaidBoss);
		// The null check here means a click on an icon whose callback was never set does nothing,
		// even though ComRaidBossItem itself calls its callback unchecked.
		m_ComRaidBoss.OnOpenRaidBossInfo = (string a) => {
			if(OnOpenRaidBossInfo != null)
			{
				OnOpenRaidBossInfo(a);
			}
		};
	}

	public static List<IconView> Create(List<RaidBossData> charalist, onOpenRaidBossInfo func)
	{
		var list = new List<IconView>();
		foreach (var pitem in charalist)
		{
			IconView item = new LegendRaidBossIcon(pitem);
			item.obj = pitem;
			(item as LegendRaidBossIcon).OnOpenRaidBossInfo = func;
			list.Add(item);
		}
		return list;
	}
}
