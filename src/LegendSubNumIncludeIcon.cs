/// <summary>
/// "have/need" over an icon, each number in its own colour.
/// </summary>
public class LegendSubNumIncludeIcon : LegendBaseIcon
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
		SetText("<color=#" + m_HaveColor + ">" + m_Have + "</color>/" + m_Need, m_NeedColor);
	}
}
