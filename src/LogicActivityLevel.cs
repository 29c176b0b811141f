using Libra.Unity.UI;

/// <summary>
/// The activity levels (as far as the town opens them; issue 12 owns this screen).
/// </summary>
public class LogicActivityLevel : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/ActivityLevel/UIActivityLevel", string.Empty);
	}
}
