using System;

/// <summary>
/// A countdown to a time of the server's clock.
/// </summary>
public class CountDownData
{
	private DateTime m_EndTime;

	public CountDownData(DateTime endTime)
	{
		m_EndTime = endTime;
	}

	public bool isTimeUp
	{
		get { return TimeUtil.GetNetworkTime() >= m_EndTime; }
	}

	/// <summary>
	/// The time left as hours:minutes:seconds, "00:00:00" once it is up.
	/// </summary>
	public string remainingTimeStr
	{
		get
		{
			TimeSpan left = m_EndTime - TimeUtil.GetNetworkTime();
			if (left < TimeSpan.Zero)
			{
				left = TimeSpan.Zero;
			}
			return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds);
		}
	}
}
