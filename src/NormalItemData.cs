using com.tellaren.legend.net.protocol;

public class NormalItemData : BaseTxtItemData
{
	public NormalItemData(PItem pItem) : base(pItem)
	{
	}

	/// <summary>
	/// An item with a use effect (a gift that opens) can be used from the bag.
	/// </summary>
	public bool isUsable
	{
		get { return table.use_effect > 0; }
	}

	/// <summary>
	/// Items of one transform group (above 0) convert into each other.
	/// </summary>
	public int transformGroup
	{
		get { return table.transform_group; }
	}

	public int skillPoint
	{
		get { return table.skill_point; }
	}
}
