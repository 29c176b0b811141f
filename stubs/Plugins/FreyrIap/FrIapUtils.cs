// Stand-in for the Freyr billing library (Alipay and WeChat Pay): there is no store, so every
// purchase is answered as not paid on the next frame; only a caller of PurchaseCallback itself can
// report one paid.
using System;
using UnityEngine;

namespace FreyrIap
{
	public class FrIapUtils
	{
		private static FrIapUtils s_Instance;

		/// <summary>
		/// The product id and whether it was paid.
		/// </summary>
		public Action<string, bool> PurchaseCallback;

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
			GameObject go = new GameObject("FreyrIapAnswer");
			go.AddComponent<Answer>().productId = productId;
		}

		private class Answer : MonoBehaviour
		{
			public string productId;

			void Update()
			{
				Destroy(gameObject);
				if (GetInstance().PurchaseCallback != null)
				{
					GetInstance().PurchaseCallback(productId, false);
				}
			}
		}
	}
}
