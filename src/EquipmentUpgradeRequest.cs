/*
 * Upgrade request sending the equipment's record id and its materials as converted by
 * ItemRequestUtil.ToIdNumList.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class EquipmentUpgradeRequest : GRequest
{
	public EquipmentUpgradeRequest(EquipmentData equipment, List<BaseTxtItemData> materialList) : base(RequestCode.UpgradeEquipment, equipment.id, ItemRequestUtil.ToIdNumList(materialList))
	{
	}
}
