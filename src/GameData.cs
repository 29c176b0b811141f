using com.tellaren.legend.net.protocol;
using System.Collections.Generic;
using LitJson;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	/// <summary>
	/// The remote config (image and link addresses, "showlog"), downloaded once at start; it outlives Clear.
	/// </summary>
	public JsonData GetImageUrlJason;

	/// <summary>
	/// The server's announcements, from its last announcement reply.
	/// </summary>
	public List<AnnouncementData> announcementDataList = new List<AnnouncementData>();

	/// <summary>
	/// The server's banners, from its last banner reply.
	/// </summary>
	public List<BannerData> bannerDataList = new List<BannerData>();

	/// <summary>
	/// The seven-day sign-in: days signed and the last sign-in (UTC), sent with the player.
	/// </summary>
	public PSign sevenDaySign;

	public static GameData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameData();
		}
		return s_Instance;
	}

	/// <summary>
	/// The banners shown now: started and not expired.
	/// </summary>
	public List<BannerData> GetHUDCityBannerDataList()
	{
		return bannerDataList.FindAll(b => b.isStart && !b.isExpired);
	}

	/// <summary>
	/// The day (1 to 7) whose reward is today's: the one taken today, or else the next.
	/// </summary>
	public int Get7Day()
	{
		int days = sevenDaySign == null ? 0 : sevenDaySign.days;
		return IsGet7DayRewardToday() ? days : days % 7 + 1;
	}

	public bool IsGet7DayRewardToday()
	{
		if (sevenDaySign == null || sevenDaySign.days == 0)
		{
			return false;
		}
		long stamp = (long)(sevenDaySign.lastTime - new System.DateTime(1970, 1, 1)).TotalSeconds;
		return TimeUtil.CalTimeByStamp(stamp).Date == TimeUtil.GetNetworkTime().Date;
	}

	/// <summary>
	/// The seven days' rewards, those of the days signed in this round checked.
	/// </summary>
	public List<SignInData> Get7DaysRewards()
	{
		int signed = Get7Day() - (IsGet7DayRewardToday() ? 0 : 1);
		List<SignInData> list = new List<SignInData>();
		for (int day = 1; day <= 7; day++)
		{
			list.Add(new SignInData(day, day <= signed));
		}
		return list;
	}

	/// <summary>
	/// Forgets the player of the session that ends.
	/// </summary>
	public void Clear()
	{
		Player = null;
		sevenDaySign = null;
	}
}
