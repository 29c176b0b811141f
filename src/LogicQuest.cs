using Libra.Unity.UI;

/// <summary>
/// The quests: the daily sign-in, the daily tasks and the achievements.
/// </summary>
public class LogicQuest : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Quest/UIQuest", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
