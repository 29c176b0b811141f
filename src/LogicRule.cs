using Libra.Unity.UI;

/// <summary>
/// The rules and help entries, listed over the screen that opened them.
/// </summary>
public class LogicRule : LIBUnityUIObj<UIRule>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/System/UIRule", string.Empty);
		UIScript.onTapEsc = Finish;
		UIScript.Refresh();
	}

	protected override bool GetPop()
	{
		return true;
	}
}
