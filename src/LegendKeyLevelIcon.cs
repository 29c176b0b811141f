using System.Collections.Generic;
using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// A key (prop) level of the key level list (obj: its id): its name and energy cost.
/// </summary>
public class LegendKeyLevelIcon : IconView
{
	private LegendKeyLevelIcon(int levelId)
	{
		obj = levelId;
	}

	public override void OnView()
	{
		g.txt.TXTFactory.TXTlevelprop level = LevelPropReader.GetInstance().GetTable((int)obj);
		comIcon.transform.Find("Name").GetComponent<Text>().text = LocalizationManager.GetInstance().GetString(level.name) + " " + level.cost;
	}

	public static List<IconView> Create(List<int> levelIds)
	{
		List<IconView> list = new List<IconView>();
		foreach (int id in levelIds)
		{
			list.Add(new LegendKeyLevelIcon(id));
		}
		return list;
	}
}
