using static g.txt.TXTFactory;

/// <summary>
/// One entry of the rules and help: its title and text, localized.
/// </summary>
public class HelpContentData
{
	public string title;
	public string text;

	public HelpContentData(TXThelp_content table)
	{
		title = LocalizationManager.GetInstance().GetString(table.title);
		text = LocalizationManager.GetInstance().GetString(table.text);
	}
}
