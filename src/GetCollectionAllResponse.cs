using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

/// <summary>
/// The collection event: the server's total, the player's items held and collected, and the tiers
/// whose rewards the player took.
/// </summary>
public class GetCollectionAllResponse : GResponse
{
	public int allPoint
	{
		get
		{
			return GetInt(1);
		}
	}

	protected override void OnReceive()
	{
		GameData data = GameData.GetInstance();
		data.collectionCoinNow = GetInt(2);
		data.collectionCoinTotal = GetInt(3);
		data.collectionPersonalRewarded = (List<int>)Get(4);
		data.collectionAllRewarded = (List<int>)Get(5);
	}
}
