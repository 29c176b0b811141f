using UnityEngine.Events;
using Libra.Unity.UI;

/// <summary>
/// The party choice before setting off into a dungeon (1) or the dungeon event (2); setOffHandle runs when it sets off (minimal: opens its prefab; later issues fill it out).
/// </summary>
public class LogicUIDungeonStart : LIBUnityUIObj<BaseUGUI>
{
	public UnityAction setOffHandle;

	private int m_DungeonType;

	public LogicUIDungeonStart(int dungeonType)
	{
		m_DungeonType = dungeonType;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Dungeon/UIDungeonStart", string.Empty);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
