/*
 * Shows the raid upgrade screen for one item; the caller sets pItem and eData before activation,
 * eData goes to the view, and confirming sends an upgrade request for pItem and closes.
 */
using com.tellaren.legend.net.protocol;
using Libra.Unity;
using Libra.Unity.UI;

public class LogicRaidEquipUpgrade : LIBUnityUIObj<UIRaidEquipUpgrade>
{
	public PItem pItem;
	public EquipmentData eData;

	protected override void OnCreate()
	{
		base.OnCreate();

		SetPrefab("UI/Bag/UIRaidEquipUpgrade");

		UIScript.onEscBtn = () =>
		{
			Finish();
		};

		UIScript.eData = eData;

		UIScript.onUpgradeBtn = () => 
		{
			RaidEquipmentUpgradeRequest req = new RaidEquipmentUpgradeRequest(pItem);
			NetworkManager.GetHandler().SendRequest(req);
			Finish();
		};
	}
}
