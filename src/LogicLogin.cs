/*
 * Bridges the external login helper to the enter-game flow. Creating the object initialises and
 * launches FrLoginHelper with itself as listener, marks the title animation's download as
 * complete, and starts the quick SDK login; destroying it clears the helper. On success,
 * OnLoginSuccessfully logs the result, stores any login string and passes the user id to the
 * handler. The Get methods supply device and game values from ConstantData. OnLaunchOtherPlatform
 * authenticates with the social platform and reports the outcome back to the helper.
 */
using UnityEngine;
using Libra;
using g.net;
using FrDebuger;
using Msg.ClientMessage;
using System;
using Libra.Unity;
using System.Collections.Generic;
/// <summary>
/// Login插件登录成功之后会回调该
/// </summary>
public class LogicLogin : LIBUIObj, IFrLoginListener
{
    ILoginHandler m_Handler = null;
    /// <summary>
    /// Read only in OnCreate, so a change takes effect at the next creation, not on a running
    /// login.
    /// </summary>
    bool m_IgnoreWhenAccountExist = true;
    public LogicLogin(ILoginHandler handler)
    {
        m_Handler = handler;
    }
    public void SetIgnoreWhenAccountExist(bool value)
    {
        m_IgnoreWhenAccountExist = value;
    }
    protected override void OnCreate()
    {
        base.OnCreate();
        FrLoginHelper.Init();
        FrLoginHelper.Launch(this, m_IgnoreWhenAccountExist);

        MainLoginAnimation mlaimg = GameObject.Find("UITips").GetComponent<MainLoginAnimation>();
        mlaimg.SetDownloadComplete();

        FrLoginHelper.QuickSdkLogin();
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        FrLoginHelper.Clear();
    }
    public void OnLoginSuccessfully(Dictionary<string, object> dic)
    {
        Debug.Log("xxxxxxxxxxxxxxxxxxxx " + FrConstantAction.GetServerAddress());
        // The indexers here and in the logs below throw KeyNotFoundException if name, signature,
        // token, otherId, deviceId, email, roleInfo or serverId is missing, so OnLoginFinish is
        // never reached.
        string uid = (string)dic["id"];
        Debug.Log("============== name " + dic["name"]);
        Debug.Log("============== signature " + (dic["signature"] != null ? "***" : string.Empty));
        Debug.Log("============== token " + (dic["token"] != null ? "***" : string.Empty));
        Debug.Log("============== otherId " + dic["otherId"]);
        Debug.Log("============== deviceId " + dic["deviceId"]);
        Debug.Log("============== id " + dic["id"]);
        Debug.Log("============== email " + dic["email"]);
        Debug.Log("============== roleInfo " + dic["roleInfo"]);

        // roleInfo must be null or a List<object> of Dictionary<string, object> entries; null
        // skips the loop, and any other shape throws InvalidCastException.
        List<object> roles = (List<object>)dic["roleInfo"];
        if (roles != null)
        {
            foreach (var t in roles)
            {
                Dictionary<string, object> role = (Dictionary<string, object>)t;
                foreach (var item in role)
                {
                    Debug.Log(" roleInfo roleInfo " + item.Key);
                    Debug.Log(" roleInfo roleInfo22 " + item.Value);
                }
            }
        }

        Debug.Log("============== roleInfo " + dic["roleInfo"]);
        Debug.Log("============== serverId " + dic["serverId"]);
        // The only optional key: when present it overwrites DistriConfig.loginString; otherwise
        // the previous value stays.
        if (dic.ContainsKey("loginString"))
        {
            Debug.Log("============== loginString " + (dic["loginString"] != null ? "***" : string.Empty));
            DistriConfig.loginString = (string)dic["loginString"];
        }
        m_Handler.OnLoginFinish(uid);
    }
    public int GetGameId()
    {
        return ConstantData.GameID;
    }
    public string GetModel()
    {
        return ConstantData.DeviceModel;
    }
    public string GetOSVer()
    {
        return ConstantData.DeviceOSVer;
    }
    public string GetDeviceId()
    {
        return ConstantData.DeviceId;
    }
    public string GetOSP()
    {
        return ConstantData.OSP;
    }
    public string GetDataPath()
    {
        return ConstantData.DocummentPath;
    }

    public void OnLaunchOtherPlatform(string platformName)
    {
        if (platformName == "game_center")
        {
            // 打开gameCenter
        }

        // Authentication runs for every platform name. Result 0 sends code 0 with the platform
        // name and a Base64 payload; any other result sends code 1 with empty strings.
        SocialHelper.AuthenticateSocialPlatform((resultId, userId) =>
        {
            if (resultId == 0)
            {
                string gcId = userId;
                // The payload is UTF-8 JSON holding the raw id and an MD5 over the id with a fixed
                // suffix appended.
                string cpkey = MD5Utils.MD5(gcId + "SALT_PLACEHOLDER");
                string dataHex = "{\"gcid\":\"" + gcId + "\", \"md5\":\"" + cpkey + "\"}"; 
                byte[] data = System.Text.Encoding.UTF8.GetBytes(dataHex);
                FrLoginHelper.NotifyOtherPlatformData(0, platformName, Convert.ToBase64String(data));
            }
            else
            {
                FrLoginHelper.NotifyOtherPlatformData(1, string.Empty, string.Empty);
            }
        });
    }

    /// <summary>
    /// Implemented by LogicEnterGame, which stores the uid and moves on to region selection.
    /// </summary>
    public interface ILoginHandler
    {
        void OnLoginFinish(string uid);
    }
}
