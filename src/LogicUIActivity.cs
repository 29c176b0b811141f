using Libra.Unity.UI;

/// <summary>
/// The daily activities.
/// </summary>
public class LogicUIActivity : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Activity/UIActivity", string.Empty);
	}
}
