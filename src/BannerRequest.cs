using com.tellaren.legend.net.protocol;

public class BannerRequest : GRequest
{
	/// <summary>
	/// Sends code 1109 with no arguments after it.
	/// </summary>
	public BannerRequest() : base(1109)
	{
	}
}
