/*
 * Sends the id of the character's PCharacter under request code 1039.
 */
using com.tellaren.legend.net.protocol;

public class TakeOffEquipmentRequest : GRequest
{
	public TakeOffEquipmentRequest(CharacterData charData) : base(1039, charData.PCharacter.id)
	{
	}
}
