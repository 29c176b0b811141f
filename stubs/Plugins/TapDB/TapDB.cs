// Stand-in for the TapDB analytics SDK: records the calls it gets and sends nothing.
using System.Collections.Generic;

public static class TapDB
{
	public static readonly List<string> calls = new List<string>();

	public static void onStart(string appId, string channel, string version, bool isStartMode)
	{
		calls.Add("onStart " + appId + " " + channel + " " + version);
	}

	public static void onResume()
	{
		calls.Add("onResume");
	}

	public static void setUser(string userId, TGTUserType userType, TGTUserSex userSex, int userAge, string userName)
	{
		calls.Add("setUser " + userId + " " + userName);
	}

	public static void onStop()
	{
		calls.Add("onStop");
	}
}
