using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// A level of a chapter on the map (obj: its id): its name, and whether it is open.
/// </summary>
public class MapLevelIcon : IconView
{
	public bool isOpen;

	public MapLevelIcon(int levelId, bool open)
	{
		obj = levelId;
		isOpen = open;
	}

	public override void OnView()
	{
		string name = LocalizationManager.GetInstance().GetString(LevelReader.GetInstance().GetTable((int)obj).name);
		comIcon.transform.Find("Name").GetComponent<Text>().text = isOpen ? name : name + " " + LocalizationManager.GetInstance().GetString("${UI_MAP_LOCKED}");
	}
}
