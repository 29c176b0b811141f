using com.tellaren.legend.net.protocol;

/// <summary>
/// The whole player, sent after login; it becomes GameData's player on arrival.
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
	}
}
