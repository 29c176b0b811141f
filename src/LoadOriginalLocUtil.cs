/// <summary>
/// Loads the login screen's strings, shipped as Config/language_&lt;suffix&gt; and copied to
/// ConstantData.LoginConfigPath, before the game's language tables are downloaded.
/// </summary>
public class LoadOriginalLocUtil
{
	public static void LoadLoginLoc()
	{
		ConstantData.LoginLocFileName = "language_" + LocalizationManager.GetInstance().GetLanguageSuffix() + ".bytes";
		LocalizationManager.GetInstance().LoadLanguage(ConstantData.LoginConfigPath + ConstantData.LoginLocFileName);
	}
}
