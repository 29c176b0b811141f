using Libra.Unity.UI;

/// <summary>
/// The levels of a main character's group, reopened on the group after its battle.
/// </summary>
public class LogicMainCharacterLevel : LIBUnityUIObj<UIEscOnly>
{
	private int m_GroupId;
	private bool m_IsBackFromBattle;

	public LogicMainCharacterLevel(int groupId, bool isBackFromBattle)
	{
		m_GroupId = groupId;
		m_IsBackFromBattle = isBackFromBattle;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/MainCharacterLevel/UIMainCharacterLevel", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
