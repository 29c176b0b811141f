using Libra.Unity.UI;

/// <summary>
/// The friends list.
/// </summary>
public class LogicFriend : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Friend/UIFriend", string.Empty);
	}
}
