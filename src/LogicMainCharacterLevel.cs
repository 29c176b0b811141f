using Libra.Unity.UI;

/// <summary>
/// The levels of a main character's group; the town reopens it after that group's battle.
/// </summary>
public class LogicMainCharacterLevel : LIBUnityUIObj<UIEscOnly>
{
	public LogicMainCharacterLevel(int groupId, bool isBackFromBattle)
	{
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/MainCharacterLevel/UIMainCharacterLevel", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
