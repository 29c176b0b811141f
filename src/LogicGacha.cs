using Libra.Unity.UI;

/// <summary>
/// The summon screen of the summon scene.
/// </summary>
public class LogicGacha : LIBUnityUIObj<UIGacha>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Gacha/UIGacha", string.Empty);
	}
}
