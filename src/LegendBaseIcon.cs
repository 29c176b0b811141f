using System.Globalization;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the game's icon views; the sub views draw a text or a picture into their own child of the cell.
/// </summary>
public class LegendBaseIcon : IconView
{
	protected void SetText(string text, string rgbaHex)
	{
		Text label = comIcon.gameObject.AddComponent<Text>();
		label.text = text;
		label.color = ParseColor(rgbaHex);
	}

	/// <summary>
	/// The picture of the cell itself.
	/// </summary>
	protected void SetCellImage(string sprite)
	{
		Image image = comIcon.GetComponent<Image>();
		if (image == null)
		{
			image = comIcon.gameObject.AddComponent<Image>();
		}
		image.SetImage(sprite);
	}

	/// <summary>
	/// A colour written "RRGGBBAA".
	/// </summary>
	protected static Color ParseColor(string rgbaHex)
	{
		uint v = uint.Parse(rgbaHex, NumberStyles.HexNumber);
		return new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
	}
}
