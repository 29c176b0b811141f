using com.tellaren.legend.net.protocol;

/// <summary>
/// The announcements' refresh time and the announcements (a JSON array), kept in GameData.
/// </summary>
public class SystemAnnouncementResponse : GResponse
{
	public long refreshTime
	{
		get
		{
			return GetLong(1);
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().announcementDataList = AnnouncementData.CreateList(GetString(2));
	}
}
