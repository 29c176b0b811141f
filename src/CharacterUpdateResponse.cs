using com.tellaren.legend.net.protocol;

/// <summary>
/// A hero changed (skill level-up): the player's changed fields, applied to the game data on
/// arrival, and whether the attempt succeeded.
/// </summary>
public class CharacterUpdateResponse : GResponse
{
	public PPlayer player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}

	public bool isSuccess
	{
		get
		{
			return GetBool(2);
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().PlayerReplace2(player);
	}
}
