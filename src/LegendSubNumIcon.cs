/// <summary>
/// A count over an icon.
/// </summary>
public class LegendSubNumIcon : LegendBaseIcon
{
	private int m_Num;
	private string m_Color;

	public LegendSubNumIcon(int num, string rgbaHex)
	{
		m_Num = num;
		m_Color = rgbaHex;
	}

	public override void OnView()
	{
		SetText(m_Num.ToString(), m_Color);
	}
}
