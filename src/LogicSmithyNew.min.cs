using Libra.Unity.UI;

/// <summary>
/// The smithy (minimal, until LogicSmithyNew.cs comes into the build with UISmithyNew: opens its prefab; later issues fill it out).
/// </summary>
public class LogicSmithyNew : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Smithy/UISmithyNew", string.Empty);
	}
}
