using UnityEngine;
using UnityEngine.UI;

namespace Libra.Unity.UI
{
	/// <summary>
	/// The UI pictures, by sprite name, from the PNGs folder of the resources.
	/// </summary>
	public static class PNGs
	{
		public static Sprite LoadSprite(string name)
		{
			return ResourcesLoad.LoadAssetWithoutInstance<Sprite>("PNGs/" + name);
		}

		public static void SetImage(this Image image, string name, bool nativeSize = false)
		{
			image.sprite = LoadSprite(name);
			if (nativeSize)
			{
				image.SetNativeSize();
			}
		}

		public static void SetSprite(SpriteRenderer renderer, string name)
		{
			renderer.sprite = LoadSprite(name);
		}
	}
}
