using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

/// <summary>
/// A market reply: after the player's changes, the slots (value 3), their counts (value 4) and the
/// time of the next free refresh (value 5, seconds since 1970).
/// </summary>
public class ItemMarketResponse : ShopPlayerResponse
{
	protected override void OnReceive()
	{
		base.OnReceive();
		GameData.GetInstance().SetItemMarket(GetList<PShop>(3), (List<int>)Get(4), GetLong(5));
	}
}
