using System.Globalization;
using Libra.Unity.UI;
using UnityEngine;

/// <summary>
/// A count over an icon, in a colour written "RRGGBBAA".
/// </summary>
public class LegendSubNumIcon : IconView
{
	private int m_Num;
	private string m_Color;

	public LegendSubNumIcon(int num, string color)
	{
		m_Num = num;
		m_Color = color;
	}

	public override void OnView()
	{
		LegendCharIcon.SetText(comIcon, "Num", m_Num.ToString()).color = ToColor(m_Color);
	}

	public static Color ToColor(string rgba)
	{
		uint v = uint.Parse(rgba, NumberStyles.HexNumber);
		return new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
	}
}
