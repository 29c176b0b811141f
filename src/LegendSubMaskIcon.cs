using UnityEngine.UI;
using Libra.Unity.UI;

/// <summary>
/// A dark mask over an icon that is not available.
/// </summary>
public class LegendSubMaskIcon : LegendBaseIcon
{
	public override void OnView()
	{
		comIcon.gameObject.AddComponent<Image>().SetImage("icon_mask");
	}
}
