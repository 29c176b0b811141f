using Libra.Unity.UI;

/// <summary>
/// A line of text over an icon.
/// </summary>
public class LegendSubTxtIcon : IconView
{
	private string m_Text;

	public LegendSubTxtIcon(string text)
	{
		m_Text = text;
	}

	public override void OnView()
	{
		LegendCharIcon.SetText(comIcon, "Text", m_Text);
	}
}
