/*
 * Builds the wear-equipment request from the character's server id and the equipment id.
 */
using com.tellaren.legend.net.protocol;

public class WearEquipmentRequest : GRequest
{
	public WearEquipmentRequest(CharacterData charData, EquipmentData equipment) : base(RequestCode.WearEquip, charData.PCharacter.id, equipment.id)
	{
	}
}
