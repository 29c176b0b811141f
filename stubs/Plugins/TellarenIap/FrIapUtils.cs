// Stand-in for the Tellaren billing library: there is no store, so every purchase is answered as
// failed (unpaid) on the next frame, as the real SDK answers after its own payment screen.
using System;
using UnityEngine;

namespace TellarenIap
{
	public class FrIapUtils
	{
		private static FrIapUtils s_Instance;

		public Action<FrPurchaseResult> PurchaseCallback;

		public static FrIapUtils GetInstance()
		{
			if (s_Instance == null)
			{
				s_Instance = new FrIapUtils();
			}
			return s_Instance;
		}

		public void InitUtils(int gameId, string playerId, string version, int serverId, string iapAddress, string callbackAddress, bool isDebug)
		{
		}

		/// <summary>
		/// The QuickSDK payment's result: "0" paid, "1" cancelled, "2" failed.
		/// </summary>
		public void QuickCallBack(string result)
		{
			if (PurchaseCallback != null)
			{
				PurchaseCallback(new FrPurchaseResult { Status = result == "0" ? FrIapStatus.PURCHASE_SUCCESS : result == "1" ? FrIapStatus.PURCHASE_CANCEL : FrIapStatus.PURCHASE_FAIL });
			}
		}

		public void DoPurchase(string productId, FrPayType payType)
		{
			GameObject go = new GameObject("FrIapAnswer");
			go.AddComponent<Answer>().result = new FrPurchaseResult { Status = FrIapStatus.PURCHASE_FAIL, ErrorMessage = "not paid" };
		}

		private class Answer : MonoBehaviour
		{
			public FrPurchaseResult result;

			void Update()
			{
				Destroy(gameObject);
				if (GetInstance().PurchaseCallback != null)
				{
					GetInstance().PurchaseCallback(result);
				}
			}
		}
	}
}
