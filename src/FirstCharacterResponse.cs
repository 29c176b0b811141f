using com.tellaren.legend.net.protocol;

/// <summary>
/// The first character the server gave joins the player's characters.
/// </summary>
public class FirstCharacterResponse : GResponse
{
	protected override void OnReceive()
	{
		GameData.GetInstance().Player.character.Add((PCharacter)Get(1));
	}
}
