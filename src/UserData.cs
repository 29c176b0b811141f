using System.Collections.Generic;
using g.save;

/// <summary>
/// The device user's settings, kept across sessions: which help pages not to show again, and
/// whether the store shows its banner (saved by LegendRoot under its own key); whether the
/// announcements and the login banner show on entering the town (a "don't show" holds for the day
/// it is set), the server's last refresh times of both and the pictures kept for them.
/// </summary>
public class UserData
{
	private const string k_ProfileKey = "user_profile";
	private const string k_TownKey = "user_town_profile";
	private const string k_RuleKey = "rule_accepted";
	private const int k_HelpCount = 64;

	private static UserData s_Instance;

	public bool[] doNotShowHelp = new bool[k_HelpCount];

	public bool showBannerWhenOpenStore = true;

	private bool m_ShowAnnouncement = true;
	private bool m_ShowBanner = true;
	private string m_AnnouncementSetDay = string.Empty;
	private string m_BannerSetDay = string.Empty;
	private string m_StoreBannerSetDay = string.Empty;
	private List<string> m_AnnouncementImgList = new List<string>();
	private List<string> m_BannerImgList = new List<string>();

	public long lastRefreshAnnouncementTime;
	public long lastRefreshBannerTime;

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

	public bool showAnnouncementWhenLogin
	{
		get { return m_ShowAnnouncement; }
		set
		{
			m_ShowAnnouncement = value;
			m_AnnouncementSetDay = Today();
		}
	}

	public bool showBannerWhenLogin
	{
		get { return m_ShowBanner; }
		set
		{
			m_ShowBanner = value;
			m_BannerSetDay = Today();
		}
	}

	public bool isAnotherDayAfterLastTimeToSetAnnouncement
	{
		get { return m_AnnouncementSetDay != Today(); }
	}

	public bool isAnotherDayAfterLastTimeToSetBanner
	{
		get { return m_BannerSetDay != Today(); }
	}

	/// <summary>
	/// The store banner's switch is saved by LegendRoot, so its day counts from the first time this
	/// session asks.
	/// </summary>
	public bool isAnotherDayAfterLastTimeToSetStoreBanner
	{
		get
		{
			if (m_StoreBannerSetDay == string.Empty)
			{
				m_StoreBannerSetDay = Today();
			}
			return m_StoreBannerSetDay != Today();
		}
	}

	public List<string> GetAnnouncementImgList()
	{
		return m_AnnouncementImgList;
	}

	public List<string> GetBannerImgList()
	{
		return m_BannerImgList;
	}

	public void LoadProfile()
	{
		string profile = SaveDataByKeyValue.GetString(k_ProfileKey);
		for (int i = 0; i < doNotShowHelp.Length; i++)
		{
			doNotShowHelp[i] = i < profile.Length && profile[i] == '1';
		}
		string[] town = SaveDataByKeyValue.GetString(k_TownKey).Split('\t');
		if (town.Length == 8)
		{
			m_ShowAnnouncement = town[0] == "1";
			m_ShowBanner = town[1] == "1";
			m_AnnouncementSetDay = town[2];
			m_BannerSetDay = town[3];
			lastRefreshAnnouncementTime = long.Parse(town[4]);
			lastRefreshBannerTime = long.Parse(town[5]);
			m_AnnouncementImgList = Names(town[6]);
			m_BannerImgList = Names(town[7]);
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
		SaveDataByKeyValue.SetString(k_TownKey, string.Join("\t", m_ShowAnnouncement ? "1" : "0", m_ShowBanner ? "1" : "0",
			m_AnnouncementSetDay, m_BannerSetDay, lastRefreshAnnouncementTime, lastRefreshBannerTime,
			string.Join(",", m_AnnouncementImgList), string.Join(",", m_BannerImgList)));
		SaveDataByKeyValue.SetString(k_RuleKey, isAlreadyPopRule ? "1" : "0");
	}

	private static List<string> Names(string joined)
	{
		return joined == string.Empty ? new List<string>() : new List<string>(joined.Split(','));
	}

	private static string Today()
	{
		return TimeUtil.GetNetworkTime().ToString("yyyyMMdd");
	}
}
