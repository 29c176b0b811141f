using Libra.Unity.UI;

/// <summary>
/// The gift packs: the chosen pack is paid for through the store.
/// </summary>
public class LogicUIIapGiftPack : LIBUnityUIObj<UIIAPGiftPack>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIIAPGiftPack", string.Empty);
		UIScript.onEscBtn = Finish;
		UIScript.onIapBtn = () =>
		{
			LegendRoot.GetInstance().DoIap(UIScript.currentGp.iapTable.iap_id_android);
		};
	}

	protected override bool GetPop()
	{
		return true;
	}
}
