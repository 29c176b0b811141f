using com.tellaren.legend.net.protocol;

/// <summary>
/// The whole player, the tutorials it finished and its seven-day sign-in, sent after login; they go to
/// GameData on arrival.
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
		GameData.GetInstance().finishedTutorials = Get(2) as byte[] ?? new byte[0];
		GameData.GetInstance().sevenDaySign = Get(3) as PSign;
	}
}
