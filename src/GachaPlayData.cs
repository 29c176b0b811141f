/// <summary>
/// The cost of one gacha draw, as its gem alert shows it.
/// </summary>
public class GachaPlayData
{
	public enum PlayType
	{
		Play1,
		Play10,
		PlaySpecial
	}

	public PlayType playType;
	public int price;
	public int Limit;
	public bool onlyGemPay;
}
