using System;

/// <summary>
/// The server's clock: LegendRoot hands it the server time stamp (milliseconds since 1970) and the
/// time zone offset each frame; until then the device clock stands in.
/// </summary>
public class TimeUtil
{
	private static long m_ServerTimeStamp;
	private static int m_OffsetMillisecond;

	public static void Update(long serverTimeStamp, int offsetMillisecond)
	{
		m_ServerTimeStamp = serverTimeStamp;
		m_OffsetMillisecond = offsetMillisecond;
	}

	public static DateTime GetNetworkTime()
	{
		if (m_ServerTimeStamp == 0)
		{
			return DateTime.Now;
		}
		return new DateTime(1970, 1, 1).AddMilliseconds(m_ServerTimeStamp + m_OffsetMillisecond);
	}

	/// <summary>
	/// A stamp in seconds since 1970, in the server's time zone.
	/// </summary>
	public static DateTime CalTimeByStamp(long stamp)
	{
		return new DateTime(1970, 1, 1).AddSeconds(stamp).AddMilliseconds(m_OffsetMillisecond);
	}
}
