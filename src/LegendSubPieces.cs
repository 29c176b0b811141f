using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// The shard mark over an item icon.
/// </summary>
public class LegendSubPieces : IconView
{
	public override void OnView()
	{
		PNGs.SetImage(comIcon.gameObject.AddComponent<Image>(), "icon_pieces");
	}
}
