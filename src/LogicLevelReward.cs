using Libra.Unity.UI;

/// <summary>
/// The rewards of the growth fund by player level.
/// </summary>
public class LogicLevelReward : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/LevelReward/UILevelReward", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
