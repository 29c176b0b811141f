using com.tellaren.legend.net.protocol;

/// <summary>
/// A redeem code taken: the gift it granted and the player's changed gold and items.
/// </summary>
public class SubmitRedeemCodeResponse : GResponse
{
	public int giftId
	{
		get
		{
			return GetInt(1);
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().Player.Replace2(Get(2) as PPlayer);
	}
}
