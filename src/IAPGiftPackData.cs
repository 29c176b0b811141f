using System;
using System.Collections.Generic;
using static g.txt.TXTFactory;

/// <summary>
/// A gift pack (iap row of type 5): on sale between limit_start and limit_end, amount times per
/// player (the player's chargeEventInfo counts the packs bought).
/// </summary>
public class IAPGiftPackData
{
	public int index;
	public TXTiap iapTable;

	public bool IsOpen()
	{
		DateTime now = TimeUtil.GetNetworkTime();
		return now >= StoreData.ParseTime(iapTable.limit_start, DateTime.MinValue) && now < StoreData.ParseTime(iapTable.limit_end, DateTime.MaxValue);
	}

	public bool IsAvailable()
	{
		return IsOpen() && GetAmountLeft() > 0;
	}

	public int GetAmountLeft()
	{
		Dictionary<int, int> bought = GameData.GetInstance().Player.chargeEventInfo;
		int count = 0;
		if (bought != null)
		{
			bought.TryGetValue(iapTable.id, out count);
		}
		return Math.Max(0, iapTable.amount - count);
	}
}
