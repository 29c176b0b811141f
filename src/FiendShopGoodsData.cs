using static g.txt.TXTFactory;

/// <summary>
/// A package of the fiend shop: the goods and their price in fiend currency.
/// </summary>
public class FiendShopGoodsData
{
	public int PackageID;
	public BaseTxtItemData goods;
	public BaseTxtItemData cost;

	public FiendShopGoodsData(TXTfiendmarket txt)
	{
		PackageID = txt.id;
		goods = BaseTxtItemData.Create(txt.item_id, txt.item_num);
		cost = BaseTxtItemData.Create(txt.cost_item_id, txt.cost_num);
	}

	public bool isEnough
	{
		get { return GameData.GetInstance().GetItemTotalByTemplateId(cost.itemid) >= cost.GetCount(); }
	}
}
