using com.tellaren.legend.net.protocol;

public class BannerResponse : GResponse
{
	public long refreshTime
	{
		get
		{
			return GetLong(1);
		}
	}
}
