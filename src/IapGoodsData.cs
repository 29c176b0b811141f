/// <summary>
/// A good of the shop (minimal: its purchase kind; later issues fill it out).
/// </summary>
public class IapGoodsData
{
	public enum PurchaseType
	{
		IAP,
		Gold,
		Function
	}
}
