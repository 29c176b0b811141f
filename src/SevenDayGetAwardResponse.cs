using com.tellaren.legend.net.protocol;

/// <summary>
/// Today's seven-day reward taken: the sign-in state and the player's changed gold and items.
/// </summary>
public class SevenDayGetAwardResponse : GResponse
{
	protected override void OnReceive()
	{
		GameData.GetInstance().sevenDaySign = Get(1) as PSign;
		GameData.GetInstance().Player.Replace2(Get(2) as PPlayer);
	}
}
