/// <summary>
/// The reply to a purchase of character slots: the shop's changes and the slots bought in all (value 3).
/// </summary>
public class BuyCharacterGridResponse : ShopPlayerResponse
{
	protected override void OnReceive()
	{
		base.OnReceive();
		GameData.GetInstance().characterGrids = GetInt(3);
	}
}
