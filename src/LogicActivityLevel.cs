using Libra.Unity.UI;

/// <summary>
/// The activity levels, reopened in the town on return from one of their battles.
/// </summary>
public class LogicActivityLevel : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/ActivityLevel/UIActivityLevel", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
