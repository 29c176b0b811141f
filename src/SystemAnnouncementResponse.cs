using com.tellaren.legend.net.protocol;

public class SystemAnnouncementResponse : GResponse
{
	public long refreshTime
	{
		get
		{
			return GetLong(1);
		}
	}
}
