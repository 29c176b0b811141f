/*
 * Sends an item's id and a slot under RequestCode.RaidEquipmentResetValue (1146).
 */
using com.tellaren.legend.net.protocol;

public class RaidEquipmentResetValueRequest : GRequest
{
	public RaidEquipmentResetValueRequest(PItem pItem, int slot) : base(RequestCode.RaidEquipmentResetValue, pItem.id, slot)
	{
	}
}
