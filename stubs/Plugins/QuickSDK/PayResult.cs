// Stand-in for the QuickSDK channel SDK: the order a payment result is about.
namespace quicksdk
{
	public class PayResult
	{
		public string orderId;
	}
}
