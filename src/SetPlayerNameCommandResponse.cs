using com.tellaren.legend.net.protocol;

/// <summary>
/// The name the server accepted becomes the player's.
/// </summary>
public class SetPlayerNameCommandResponse : GResponse
{
	protected override void OnReceive()
	{
		GameData.GetInstance().Player.name = (string)Get(1);
	}
}
