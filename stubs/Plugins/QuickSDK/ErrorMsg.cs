// Stand-in for the QuickSDK channel SDK: why a call failed.
namespace quicksdk
{
	public class ErrorMsg
	{
	}
}
