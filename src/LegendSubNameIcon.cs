/// <summary>
/// A name under an icon.
/// </summary>
public class LegendSubNameIcon : LegendBaseIcon
{
	private string m_Name;

	public LegendSubNameIcon(string name)
	{
		m_Name = name;
	}

	public override void OnView()
	{
		SetText(m_Name, "FFFFFFFF");
	}
}
