using com.tellaren.legend.net.protocol;

/// <summary>
/// The text of a rolling message pushed by the server.
/// </summary>
public class RollingMessageResponse : GResponse
{
	public string messageString
	{
		get
		{
			return GetString(1);
		}
	}
}
