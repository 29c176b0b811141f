using com.tellaren.legend.net.protocol;

/// <summary>
/// A personal collection tier claimed: its id and the player's changed gold and items.
/// </summary>
public class GetCollectionPersonalRewardResponse : GResponse
{
	public int tableId
	{
		get
		{
			return GetInt(1);
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().collectionPersonalRewarded.Add(tableId);
		GameData.GetInstance().PlayerReplace2(Get(2) as PPlayer);
	}
}
