using com.tellaren.legend.net.protocol;

/// <summary>
/// The whole player, sent after login, and its seven-day sign-in; they go to GameData on arrival.
/// </summary>
public class GetPlayerDataResponse : GResponse
{
	public PPlayer Player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().Player = Player;
		GameData.GetInstance().sevenDaySign = Get(2) as PSign;
	}
}
