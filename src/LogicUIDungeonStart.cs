using UnityEngine.Events;
using Libra.Unity.UI;

/// <summary>
/// The start of a dungeon (1) or the dungeon event (2); setOffHandle runs when it sets off.
/// </summary>
public class LogicUIDungeonStart : LIBUnityUIObj<UIDungeonStart>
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
		UIScript.onTapEsc = Finish;
		UIScript.onTapSetOff = setOffHandle;
	}

	protected override bool GetPop()
	{
		return true;
	}
}
