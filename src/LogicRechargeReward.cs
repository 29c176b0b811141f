using Libra.Unity.UI;

/// <summary>
/// The rewards of the cumulative spending and top-up event.
/// </summary>
public class LogicRechargeReward : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/RechargeReward/UIRechargeReward", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
