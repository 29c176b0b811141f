/// <summary>
/// The help pages with a picture, by their help_button id.
/// </summary>
public enum HelpWithImageType
{
	daily = 2,
}
