// Stand-in for the Tellaren billing library: the outcome of a purchase.
namespace TellarenIap
{
	public enum FrIapStatus
	{
		PURCHASE_SUCCESS,
		PURCHASE_FAIL,
		PURCHASE_CANCEL,
		AUTHORIZE_FAIL,
		VALIDATE_TIMEOUT
	}
}
