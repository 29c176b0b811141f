using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

/// <summary>
/// Items as a request sends them: one record {id, num} a stack, the counts of its entries summed.
/// </summary>
public static class ItemRequestUtil
{
	public static List<PItem> ToIdNumList(List<BaseTxtItemData> list)
	{
		List<PItem> records = new List<PItem>();
		foreach (BaseTxtItemData itemData in list)
		{
			PItem record = records.Find(r => r.id == itemData.id);
			if (record == null)
			{
				record = new PItem();
				record.id = itemData.id;
				record.num = 0;
				records.Add(record);
			}
			record.num += itemData.GetCount();
		}
		return records;
	}
}
