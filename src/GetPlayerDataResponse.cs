using com.tellaren.legend.net.protocol;

/// <summary>
/// The whole player, the tutorials it finished, its seven-day sign-in and the character and item slots
/// it bought, sent after login; they go to GameData on arrival.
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
		GameData.GetInstance().characterGrids = GetInt(4);
		GameData.GetInstance().itemGrids = GetInt(5);
	}
}
