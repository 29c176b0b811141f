// Stand-in for the UC (9game) SDK: records the calls it gets; there is no UC channel here, so no
// sign-in or payment is answered.
using System.Collections.Generic;

public static class UCGameSdk
{
	public static readonly List<string> calls = new List<string>();

	public static void initSDK(Dictionary<string, object> sdkParams)
	{
		calls.Add("initSDK " + ((GameParamInfo)sdkParams["gameParams"]).GameId);
	}

	public static void login()
	{
		calls.Add("login");
	}

	public static void logout()
	{
		calls.Add("logout");
	}

	public static void pay(Dictionary<string, object> sdkParams)
	{
		calls.Add("pay " + sdkParams["amount"]);
	}

	public static void exitSDK()
	{
		calls.Add("exitSDK");
	}

	public static void submitRoleData(Dictionary<string, object> sdkParams)
	{
		calls.Add("submitRoleData " + sdkParams["roleId"] + " " + sdkParams["roleLevel"] + " " + sdkParams["zoneId"]);
	}

	public static void log(string msg)
	{
		calls.Add("log " + msg);
	}
}
