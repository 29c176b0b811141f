using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

namespace legend.net.protocol.logic.request
{
	/// <summary>
	/// Feeds items to a hero: [hero record id, the items (record id and count)].
	/// </summary>
	public class CharacterLvUpRequest : GRequest
	{
		public CharacterLvUpRequest(CharacterData charData, List<BaseTxtItemData> items) : base(1010, charData.id, ItemRecords(items))
		{
		}

		/// <summary>
		/// Each chosen item as a record of its id and the count spent.
		/// </summary>
		public static List<PItem> ItemRecords<T>(List<T> items) where T : BaseTxtItemData
		{
			List<PItem> list = new List<PItem>();
			foreach (T item in items)
			{
				PItem p = new PItem();
				p.id = item.id;
				p.num = item.GetCount();
				list.Add(p);
			}
			return list;
		}
	}
}
