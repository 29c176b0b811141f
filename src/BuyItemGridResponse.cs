/// <summary>
/// The reply to a purchase of item slots: the shop's changes and the slots bought in all (value 3).
/// </summary>
public class BuyItemGridResponse : ShopPlayerResponse
{
	protected override void OnReceive()
	{
		base.OnReceive();
		GameData.GetInstance().itemGrids = GetInt(3);
	}
}
