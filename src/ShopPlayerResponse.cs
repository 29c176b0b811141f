using com.tellaren.legend.net.protocol;

/// <summary>
/// A shop reply: the changed parts of the player (value 1) and the paid gems (value 2), applied to
/// GameData on arrival.
/// </summary>
public class ShopPlayerResponse : GResponse
{
	protected override void OnReceive()
	{
		GameData.GetInstance().Player.Replace2(Get(1) as PPlayer);
		GameData.GetInstance().gempay = GetInt(2);
	}
}
