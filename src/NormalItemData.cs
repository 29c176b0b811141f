using com.tellaren.legend.net.protocol;

public class NormalItemData : BaseTxtItemData
{
	public NormalItemData(PItem pItem) : base(pItem)
	{
	}
}
