// Stand-in for the Freyr billing library: the payment channel of a purchase.
namespace FreyrIap
{
	public enum FrPayType
	{
		ALIPAY,
		WXPAY
	}
}
