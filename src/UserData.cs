using g.save;

/// <summary>
/// The device user's settings, kept across sessions: which help pages not to show again, and
/// whether the store shows its banner (saved by LegendRoot under its own key).
/// </summary>
public class UserData
{
	private const string k_ProfileKey = "user_profile";
	private const string k_RuleKey = "rule_accepted";
	private const int k_HelpCount = 64;

	private static UserData s_Instance;

	public bool[] doNotShowHelp = new bool[k_HelpCount];

	public bool showBannerWhenOpenStore = true;

	/// <summary>
	/// Whether the player has accepted the terms shown before the first login.
	/// </summary>
	public bool isAlreadyPopRule;

	public static UserData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new UserData();
		}
		return s_Instance;
	}

	public void LoadProfile()
	{
		string profile = SaveDataByKeyValue.GetString(k_ProfileKey);
		for (int i = 0; i < doNotShowHelp.Length; i++)
		{
			doNotShowHelp[i] = i < profile.Length && profile[i] == '1';
		}
		isAlreadyPopRule = SaveDataByKeyValue.GetString(k_RuleKey) == "1";
	}

	public void SaveProfile()
	{
		char[] profile = new char[doNotShowHelp.Length];
		for (int i = 0; i < profile.Length; i++)
		{
			profile[i] = doNotShowHelp[i] ? '1' : '0';
		}
		SaveDataByKeyValue.SetString(k_ProfileKey, new string(profile));
		SaveDataByKeyValue.SetString(k_RuleKey, isAlreadyPopRule ? "1" : "0");
	}
}
