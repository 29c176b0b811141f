using Libra.Unity.UI;

/// <summary>
/// The friends list.
/// </summary>
public class LogicFriend : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Friend/UIFriend", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
