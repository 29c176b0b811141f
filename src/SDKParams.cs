/*
 * SDKParams is a string-keyed dictionary passed to UC SDK calls; UCConfig holds static settings
 * that GameMain reads during initialization.
 */
using System.Collections.Generic;

public class SDKParams : Dictionary<string, object>
{}

public static class UCConfig
{
    public static int cpId = 0;
    public static int gameId = 0;
    public static string serverId = "0";
    public static bool debugMode = false;
    public static UCOrientation orientation = UCOrientation.LANDSCAPE;
    public static bool enablePayHistory = true;
    public static bool enableUserChange = true;

    public static string sid = "";
    public static string accountId = "";
}
