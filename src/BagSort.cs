using System.Collections.Generic;
using Libra.Unity.UI;

/// <summary>
/// The order of a bag's items: by one of a few keys, the player stepping through them.
/// </summary>
public abstract class BagSort : ComIconLayoutGroup.ISortHandler
{
	public int sortType;

	public abstract int sortTypeCount { get; }

	public abstract string sortTypeName { get; }

	public void NextSortType()
	{
		sortType = (sortType + 1) % sortTypeCount;
	}

	public virtual List<IconView> Sort(List<IconView> list)
	{
		List<IconView> sorted = new List<IconView>(list);
		sorted.Sort((a, b) => Compare((BaseTxtItemData)a.obj, (BaseTxtItemData)b.obj));
		return sorted;
	}

	/// <summary>
	/// Ties keep the template order, then the record order.
	/// </summary>
	protected virtual int Compare(BaseTxtItemData a, BaseTxtItemData b)
	{
		int c = b.rare.CompareTo(a.rare);
		if (c == 0)
		{
			c = a.itemid.CompareTo(b.itemid);
		}
		return c != 0 ? c : a.id.CompareTo(b.id);
	}
}
