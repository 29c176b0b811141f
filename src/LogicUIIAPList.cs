using Libra.Unity.UI;

/// <summary>
/// The list of gem packs: a pack opens its purchase confirmation.
/// </summary>
public class LogicUIIAPList : LIBUnityUIObj<UIIAPList>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIIAPList", string.Empty);
		UIScript.onEscBtn = Finish;
		UIScript.onItem = (IapGoodsData goodsData) =>
		{
			LegendRoot.GetInstance().ActiveObj(new LogicBuyGemConfirm(goodsData));
		};
	}

	protected override bool GetPop()
	{
		return true;
	}
}
