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

	public int skillPoint
	{
		get { return table.skill_point; }
	}
}
