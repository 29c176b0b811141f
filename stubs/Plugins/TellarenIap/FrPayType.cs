// Stand-in for the Tellaren billing library: the payment channel of a purchase.
namespace TellarenIap
{
	public enum FrPayType
	{
		QUICKSDK
	}
}
