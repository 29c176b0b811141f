/*
 * Reports the current role to QuickSDK when the player logs in, creates a role or levels up,
 * reading each value from the GameData singleton. Login also registers the device with TapDB
 * unless running on an emulator. XiaomiBuyInfo is filled from the same singleton, and the Qihoo
 * classes only hold report fields. Each report computes the role creation time the same way, as
 * whole seconds since the Unix epoch.
 */
using UnityEngine;
using Common;
using quicksdk;
using AssetBundles.Game;
using Debuger;
using SimpleFramework;
using System;
using System.Collections.Generic;
using System.Text;




#region xiaomi2.0

public class XiaomiBuyInfo
{
    public string cpOrderId;
    public string cpUserInfo;
    public int miBi;
    public string userBalance;
    public string vip;
    public string level;
    public string partyName;
    public string roleName;
    public string roleId;
    public string serverName;

    /// <summary>
    /// Fills balance, level, name, id and server name from GameData, while cpOrderId, cpUserInfo
    /// and miBi keep their defaults of null, null and 0.
    /// </summary>
    public static XiaomiBuyInfo CreateXiaomiBuyInfoJson()
    {
        
        XiaomiBuyInfo info = new XiaomiBuyInfo();
        info.userBalance = GameData.GetInstance().gem.ToString();
        // The VIP level is always reported as "0".
        info.vip = "0";
        info.level = GameData.GetInstance().playerLv.ToString();
        // Encoding to UTF-8 and decoding back yields the same literal text.
        info.partyName = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes("\u65e0\u516c\u4f1a"));
        info.roleName = GameData.GetInstance().playerName;
        info.roleId = GameData.GetInstance().pid16;
        // The server name is built from the id, so server 3 gives "Server3".
        info.serverName = "Server" + ConstantData.ServerId.ToString();
        return info;
    }
}
#endregion

public class QihooBalanceInfo
{
    public int balanceid;//	余额ID，比如魔石：1；钻石2	否
    public string balancename;//	余额描述（魔石，钻石）	否
    public int balancenum;//	余额数量	否
}

public class QihooFriendInfo
{
    public long roleid;//	角色id	否
    public int intimacy;//	亲密度	否
    public int nexusid;//	师徒关系，1：师父；2：徒弟	否
    public string nexusname;//	师徒关系描述，比如师父、徒弟	否
}

public class QihooUserInfo
{
    public string type;//	上报类型，role：角色上报；pay：充值上报；levelup：角色升级	是
    public int zoneid;//	服务器ID	是
    public string zonename;//	服务器名称	是
    public string roleid;//	角色ID	是
    public string rolename;//	角色名	是
    public string professionid;//职业ID是
    public string profession;//当前角色职业	是
    public string gender;//当前角色性别	是
    public int rolelevel;//	当前角色等级	是
    public int power;//	当前角色的战力值	是
    public int vip;//	当前角色VIP等级，默认为128，表示不记录VIP等级。有VIP等级的游戏，请联系360客服更改设置	是
    public int partyid;//	帮派ID	是
    public string partyname;//	帮派名称，如无帮派，请传入“无帮派”	是
    public int partyroleid;//	该角色在帮派内的ID	是
    public string partyrolename;//	该角色在帮派内的名称	是
    public List<QihooBalanceInfo> balancelist;//	非必填	游戏内的资产信息	非必填
    public List<QihooFriendInfo> friendList;//	非必填	角色与好友信息， 如type为levelup时，可不传	否
}

public class QihooConfig
{
    /// <summary>
    /// Static, so one value is shared by every caller.
    /// </summary>
    public static string accountId;
}
public class UserUploader 
{
    /// <summary>
    /// Works like Base64.EncodeBase64 with UTF-8, but has no fallback if conversion fails.
    /// </summary>
    public static string ConvertToBase64String(string src)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(src);

        return Convert.ToBase64String(bytes);
    }
    public static void UploadUserInfoByCPWhenLogin()
    {
        // On an emulator the TapDB call is skipped, and the QuickSDK report below still runs.
        if (!GameApp.GetInstance().isEmu)
        {
            // The user id is the device id with a fixed suffix, sent with unknown sex and level 0.
            TapDB.setUser(SimpleFramework.AppConst.DeviceId + "xxx", TGTUserType.TGTTypeRegistered,
                TGTUserSex.TGTSexUnknown, 0, GameData.GetInstance().Player.name);

            Debug.Log("SimpleFramework.AppConst.DeviceId " + AppConst.DeviceId + "xxx");
        }

        // Party is always empty, the server name is a fixed string and VIP is always "0". Only
        // balance, id, level, name and server id vary.
        GameRoleInfo info = new GameRoleInfo();


        //BALANCE
        info.gameRoleBalance = GameData.GetInstance().gem + string.Empty;
        //ROLE ID
        info.gameRoleID = GameData.GetInstance().pid16;
        //ROLE LV
        info.gameRoleLevel = GameData.GetInstance().playerLv + string.Empty;
        //ROLE NAME
        info.gameRoleName = GameData.GetInstance().playerName;
        //PARTY NAME
        info.partyName = string.Empty;            //公会
        //SERVER id
        info.serverID = ConstantData.ServerId + string.Empty;
        //SERVER NAME
        info.serverName = "神魔01";
        //VIP LV
        info.vipLevel = "0";


        //time
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // The epoch is converted to local time, so subtracting it from a local registerTime gives
        // Unix seconds. In a UTC+8 zone startTime is 08:00 on the epoch day, and a registerTime
        // one hour later yields 3600. The cast drops any fractional second.
        long roleCreateTime = (long)(GameData.GetInstance().Player.registerTime - startTime).TotalSeconds;
        string createStr = roleCreateTime.ToString();
        info.roleCreateTime = createStr;
        // Login uses enterGame, creation uses createRole and level-up uses updateRole, each sent
        // the same set of fields.
        QuickSDK.getInstance().enterGame(info);
    }

    /// <summary>
    /// Nothing is reported on exit.
    /// </summary>
    public static void UploadUserInfoWhenExit()
    {
    }

    public static void UploadUserInfoWhenCreateRole()
    {
        

        // The timestamp is computed before the info object is built, unlike the other two reports,
        // but it is derived the same way.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long roleCreateTime = (long)(GameData.GetInstance().Player.registerTime - startTime).TotalSeconds;
        string createStr = roleCreateTime.ToString();

        
        GameRoleInfo info = new GameRoleInfo();


        //BALANCE
        info.gameRoleBalance = GameData.GetInstance().gem + string.Empty;
        //ROLE ID
        info.gameRoleID = GameData.GetInstance().pid16;
        //ROLE LV
        info.gameRoleLevel = GameData.GetInstance().playerLv + string.Empty;
        //ROLE NAME
        info.gameRoleName = GameData.GetInstance().playerName;
        //PARTY NAME
        info.partyName = string.Empty;            //公会
        //SERVER id
        info.serverID = ConstantData.ServerId + string.Empty;
        //SERVER NAME
        info.serverName = "神魔01";
        //VIP LV
        info.vipLevel = "0";
        
        info.roleCreateTime = createStr;
        // Sent once the new role's data is in GameData.
        QuickSDK.getInstance().createRole(info);
    }

    public static void UploadUserInfoWhenLevelUp()
    {


        GameRoleInfo info = new GameRoleInfo();


        //BALANCE
        info.gameRoleBalance = GameData.GetInstance().gem + string.Empty;
        //ROLE ID
        info.gameRoleID = GameData.GetInstance().pid16;
        //ROLE LV
        info.gameRoleLevel = GameData.GetInstance().playerLv + string.Empty;
        //ROLE NAME
        info.gameRoleName = GameData.GetInstance().playerName;
        //PARTY NAME
        info.partyName = string.Empty;            //公会
        //SERVER id
        info.serverID = ConstantData.ServerId + string.Empty;
        //SERVER NAME
        info.serverName = "神魔01";
        //VIP LV
        info.vipLevel = "0";

        //TIME
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Same epoch-seconds derivation as at login.
        long roleCreateTime = (long)(GameData.GetInstance().Player.registerTime - startTime).TotalSeconds;
        string createStr = roleCreateTime.ToString();
        info.roleCreateTime = createStr;

        // Reports the level already stored in GameData, so the level field must be updated before
        // this call.
        QuickSDK.getInstance().updateRole(info);
    }
}
