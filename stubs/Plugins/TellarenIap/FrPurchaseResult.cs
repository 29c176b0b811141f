// Stand-in for the Tellaren billing library: what the purchase callback is given.
namespace TellarenIap
{
	public class FrPurchaseResult
	{
		public FrIapStatus Status;

		public string ErrorMessage;
	}
}
