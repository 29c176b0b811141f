using System.Collections.Generic;

/// <summary>
/// What a market screen shows: its look, its currency, the goods, the refresh price and the
/// countdown to the next free refresh.
/// </summary>
public class ShopData
{
	/// <summary>
	/// The marketmanager table's store_type.
	/// </summary>
	public enum ShopType
	{
		Normal = 1,
		Arena,
		Dungeon,
		Event,
		Collection,
		DungeonEvent
	}

	public ResourceType normalCoinType;
	public int refreshPrice;
	public string shopTitleText;
	public string normalPriceIconSpriteName;
	public string refreshPriceIconSpriteName;
	public string bgIconSpriteName;
	public string titleBgIconSpriteName;
	public string bgShadowIconSpriteName;
	public string shop3DBGPrefabPath;
	public List<GoodsData> goodsList;
	public CountDownData countDownData;
}
