// Stand-in for the QuickSDK channel SDK: a payment result.
namespace quicksdk
{
	public class PayResult
	{
	}
}
