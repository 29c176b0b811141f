using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

namespace legend.net.protocol.logic.request
{
	/// <summary>
	/// Tries to raise a hero's active skill: [hero record id, skill slot 1-3, the material items].
	/// </summary>
	public class CharacterSkillLvUpRequest : GRequest
	{
		public CharacterSkillLvUpRequest(CharacterData charData, int slot, List<NormalItemData> items) : base(1028, charData.id, slot, CharacterLvUpRequest.ItemRecords(items))
		{
		}
	}
}
