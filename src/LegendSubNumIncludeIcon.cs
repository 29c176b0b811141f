using Libra.Unity.UI;

/// <summary>
/// "have/need" over an icon, each part in its own colour written "RRGGBBAA".
/// </summary>
public class LegendSubNumIncludeIcon : IconView
{
	private int m_Have;
	private int m_Need;
	private string m_HaveColor;
	private string m_NeedColor;

	public LegendSubNumIncludeIcon(int have, int need, string haveColor, string needColor)
	{
		m_Have = have;
		m_Need = need;
		m_HaveColor = haveColor;
		m_NeedColor = needColor;
	}

	public override void OnView()
	{
		LegendCharIcon.SetText(comIcon, "Have", m_Have.ToString()).color = LegendSubNumIcon.ToColor(m_HaveColor);
		LegendCharIcon.SetText(comIcon, "Need", "/" + m_Need).color = LegendSubNumIcon.ToColor(m_NeedColor);
	}
}
