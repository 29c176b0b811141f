// Stand-in for the QuickSDK channel SDK: the user a sign-in gives.
namespace quicksdk
{
	public class UserInfo
	{
		public string uid;

		public string token;
	}
}
