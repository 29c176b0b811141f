// Stand-in for the older Freyr billing library (namespace FreyrIap): there is no store, so a purchase
// is never made and nothing is paid.
namespace FreyrIap
{
	public class FrIapUtils
	{
		private static FrIapUtils s_Instance;

		public static FrIapUtils GetInstance()
		{
			if (s_Instance == null)
			{
				s_Instance = new FrIapUtils();
			}
			return s_Instance;
		}

		public void DoPurchase(string productId, FrPayType payType)
		{
		}
	}
}
