/// <summary>
/// Normal items by rarity (highest first) or by count (most first).
/// </summary>
public class TxtItemSort : BagSort
{
	public enum SortType
	{
		Rare,
		Count
	}

	public override int sortTypeCount
	{
		get { return 2; }
	}

	public override string sortTypeName
	{
		get { return LocalizationManager.GetInstance().GetString("${UI_SORT_ITEM_" + sortType + "}"); }
	}

	protected override int Compare(BaseTxtItemData a, BaseTxtItemData b)
	{
		if ((SortType)sortType == SortType.Count && a.GetCount() != b.GetCount())
		{
			return b.GetCount().CompareTo(a.GetCount());
		}
		return base.Compare(a, b);
	}
}
