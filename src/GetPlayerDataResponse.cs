using com.tellaren.legend.net.protocol;

/// <summary>
/// The whole player and the tutorials it finished, sent after login; they become GameData's on arrival.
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
	}
}
