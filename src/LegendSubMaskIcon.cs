using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A grey veil over an icon that cannot be used.
/// </summary>
public class LegendSubMaskIcon : IconView
{
	public override void OnView()
	{
		comIcon.gameObject.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
	}
}
