using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a scrolled list of icons: when the list's layout changes, the icons' masked graphics are
/// redrawn once at the end of the frame.
/// </summary>
public class IconSmoothMaskFlushScript : MonoBehaviour
{
	public bool needToFlushSmoothMask;

	void LateUpdate()
	{
		if (!needToFlushSmoothMask)
		{
			return;
		}
		needToFlushSmoothMask = false;
		foreach (MaskableGraphic graphic in GetComponentsInChildren<MaskableGraphic>())
		{
			graphic.SetMaterialDirty();
		}
	}
}
