/// <summary>
/// "have/need" over an icon, in the colour that tells whether there is enough.
/// </summary>
public class LegendSubNumIncludeIcon : LegendBaseIcon
{
	private int m_Have;
	private int m_Need;
	private string m_HaveColor;

	public LegendSubNumIncludeIcon(int have, int need, string haveColor, string needColor)
	{
		m_Have = have;
		m_Need = need;
		m_HaveColor = haveColor;
	}

	public override void OnView()
	{
		SetText(m_Have + "/" + m_Need, m_HaveColor);
	}
}
