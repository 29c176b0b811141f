using System;

/// <summary>
/// The time left until a moment of the server's clock.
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

	private TimeSpan remaining
	{
		get { return isTimeUp ? TimeSpan.Zero : m_EndTime - TimeUtil.GetNetworkTime(); }
	}

	/// <summary>
	/// Hours (all of them), minutes and seconds: "27:05:09".
	/// </summary>
	public string remainingTimeStr
	{
		get
		{
			TimeSpan t = remaining;
			return string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
		}
	}

	/// <summary>
	/// Days first once there is a day left: "1d 03:05:09".
	/// </summary>
	public string remainingTimeStrContainsDay
	{
		get
		{
			TimeSpan t = remaining;
			string hms = string.Format("{0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
			return t.Days > 0 ? t.Days + "d " + hms : hms;
		}
	}
}
