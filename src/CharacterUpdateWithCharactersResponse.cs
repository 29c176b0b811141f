using com.tellaren.legend.net.protocol;

/// <summary>
/// A hero changed (level-up, awakening): the player's changed fields, applied to the game data on arrival.
/// </summary>
public class CharacterUpdateWithCharactersResponse : GResponse
{
	public PPlayer player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().PlayerReplace2(player);
	}
}
