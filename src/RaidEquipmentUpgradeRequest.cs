/*
 * Sends one item's id under RequestCode.RaidEquipmentUpgrade, whose value is 1145.
 */
using com.tellaren.legend.net.protocol;

public class RaidEquipmentUpgradeRequest : GRequest
{
	public RaidEquipmentUpgradeRequest(PItem pItem) : base(RequestCode.RaidEquipmentUpgrade, pItem.id)
	{
	}
}
