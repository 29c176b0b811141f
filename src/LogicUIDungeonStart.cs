using UnityEngine.Events;
using Libra.Unity.UI;

/// <summary>
/// The start of a dungeon (1) or the dungeon event (2); setOffHandle runs when it sets off.
/// </summary>
public class LogicUIDungeonStart : LIBUnityUIObj<UIDungeonStart>
{
	public UnityAction setOffHandle;

	public LogicUIDungeonStart(int dungeonType)
	{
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
