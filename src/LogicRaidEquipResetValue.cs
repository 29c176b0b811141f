/*
 * Shows the reset-value screen for a raid item; pItem and eData must be set before activation,
 * since eData goes to the view and confirming sends a reset request for pItem with the current
 * selection.
 */
using com.tellaren.legend.net.protocol;
using Libra.Unity;
using Libra.Unity.UI;

public class LogicRaidEquipResetValue : LIBUnityUIObj<UIRaidEquipResetValue>
{
	public PItem pItem;
	public EquipmentData eData;
	
	protected override void OnCreate()
	{
		base.OnCreate();
		
		SetPrefab("UI/Bag/UIRaidEquipResetValue");
		
		UIScript.onEscBtn = () =>
		{
			Finish();
		};
		
		UIScript.eData = eData;
		
		UIScript.Init();
		
		UIScript.onUpgradeBtn = () => 
		{
			Finish();
			RaidEquipmentResetValueRequest req = new RaidEquipmentResetValueRequest(pItem, UIScript.currentSelect);
			NetworkManager.GetHandler().SendRequest(req);
		};
	}
}
