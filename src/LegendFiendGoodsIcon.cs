/*
 * Wraps each fiend shop goods record as an IconView whose OnView hands the record to a
 * ComFiendShopGoods component. CreateViewList builds one icon per record in list order.
 */
using System.Collections.Generic;
using Libra.Unity.UI;

public class LegendFiendGoodsIcon : LegendBaseIcon
{
    public LegendFiendGoodsIcon(FiendShopGoodsData goodsData)
    {
        obj = goodsData;
    }

    public override void OnView()
    {
        // The cast throws if the bound component is not a ComFiendShopGoods.
        ComFiendShopGoods comGoods = ((ComFiendShopGoods) comIcon);
        comGoods.Refresh((FiendShopGoodsData)obj);
    }

    public static List<IconView> CreateViewList(List<FiendShopGoodsData> goodsList)
    {
        List<IconView> list = new List<IconView>();
        foreach (var good in goodsList)
        {
            list.Add(new LegendFiendGoodsIcon(good));
        }
        return list;
    }

    public static IconView CreateEmptyIcon()
    {
        // Returns null, so callers get no placeholder icon.
        return null;
    }
}
