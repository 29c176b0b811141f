using System;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// The server's clock: LegendRoot hands it the server time stamp (milliseconds since 1970) and the
/// time zone offset each frame; until then the device clock stands in.
/// </summary>
public class TimeUtil
{
	private static long m_ServerTimeStamp;
	private static int m_OffsetMillisecond;
	private static readonly List<KeyValuePair<DateTime, UnityAction>> m_TimeTasks = new List<KeyValuePair<DateTime, UnityAction>>();

	/// <summary>
	/// Also runs, once, each time task whose time the server clock has reached.
	/// </summary>
	public static void Update(long serverTimeStamp, int offsetMillisecond)
	{
		m_ServerTimeStamp = serverTimeStamp;
		m_OffsetMillisecond = offsetMillisecond;
		DateTime now = GetNetworkTime();
		foreach (KeyValuePair<DateTime, UnityAction> task in m_TimeTasks.ToArray())
		{
			if (task.Key <= now && m_TimeTasks.Remove(task))
			{
				task.Value();
			}
		}
	}

	public static void RegisterTimeTask(DateTime time, UnityAction action)
	{
		m_TimeTasks.Add(new KeyValuePair<DateTime, UnityAction>(time, action));
	}

	public static void RegisterTimeTask(double oaDate, UnityAction action)
	{
		RegisterTimeTask(DateTime.FromOADate(oaDate), action);
	}

	public static void ClearTimeTask()
	{
		m_TimeTasks.Clear();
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
	/// A table's time, written "yyyy-MM-dd HH:mm:ss".
	/// </summary>
	public static DateTime GetDateTime(string time)
	{
		return DateTime.Parse(time, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A stamp in seconds since 1970, in the server's time zone.
	/// </summary>
	public static DateTime CalTimeByStamp(long stamp)
	{
		return new DateTime(1970, 1, 1).AddSeconds(stamp).AddMilliseconds(m_OffsetMillisecond);
	}

	/// <summary>
	/// Whether the server's time is past the stamp (milliseconds since 1970, server time zone).
	/// </summary>
	public static bool IsSeverTimeLater(long ms)
	{
		return GetNetworkTime() > new DateTime(1970, 1, 1).AddMilliseconds(ms + m_OffsetMillisecond);
	}
}
