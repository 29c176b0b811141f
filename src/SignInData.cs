using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// One day of the seven-day sign-in: its reward (gift row 7000 + day) and whether it was taken.
/// </summary>
public class SignInData
{
	public const int FIRST_DAY_GIFT_ID = 7001;

	public int day;
	public bool isChecked;
	public TXTgift gift;
	public GiftData giftData;

	public SignInData(int day, bool isChecked)
	{
		this.day = day;
		this.isChecked = isChecked;
		gift = GiftReader.GetInstance().GetTable(FIRST_DAY_GIFT_ID + day - 1);
		giftData = new GiftData(gift);
	}
}
