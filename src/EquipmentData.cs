using com.tellaren.legend.net.protocol;

public class EquipmentData : BaseTxtItemData
{
	public EquipmentData(PItem pItem) : base(pItem)
	{
	}

	public int lv
	{
		get { return PItem.lv; }
	}
}
