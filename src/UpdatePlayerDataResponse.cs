using com.tellaren.legend.net.protocol;

/// <summary>
/// Pushed changes to the player.
/// </summary>
public class UpdatePlayerDataResponse : GResponse
{
	public PPlayer Player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}
}
