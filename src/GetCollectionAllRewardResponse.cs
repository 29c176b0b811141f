using com.tellaren.legend.net.protocol;

/// <summary>
/// A tier of the server's total claimed: its id and the player's changed gold and items.
/// </summary>
public class GetCollectionAllRewardResponse : GResponse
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
		GameData.GetInstance().collectionAllRewarded.Add(tableId);
		GameData.GetInstance().PlayerReplace2(Get(2) as PPlayer);
	}
}
