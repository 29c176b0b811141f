/*
 * Static front for login that keeps one LoginManager on its own GameObject. Launch,
 * NotifyOtherPlatformData, IsInitialize and Clear all forward to that instance, so Init must run
 * first and must run again after Clear. A second path goes through QuickSDK. QuickSdkLogin starts
 * the SDK login, QuickLoginCallBack sends the returned uid and token to the server's OtherLogin
 * endpoint through MakeWWW, and OnCallBackLogin turns the reply into the same dictionary the Lua
 * login reports. Failures show a dialog whose button runs OnLoginFail, which starts the QuickSDK
 * login again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Libra;
using LitJson;
using Hashtable = System.Collections.Hashtable;
using quicksdk;
public class FrLoginHelper
{
    static LoginManager k_LoginManager;
    /// <summary>
    /// Set to true as soon as QuickSDK reports success, before the server replies. Nothing shown
    /// here resets it.
    /// </summary>
    public static bool isQuickLogin = false;

    /// <summary>
    /// Builds the globals if they are not built yet, so Init can be the first call. Each call
    /// creates a new GameObject and manager and replaces the stored reference.
    /// </summary>
    public static void Init()
    {
        if(!SimpleFramework.GlobalGenerator.IsBuild())
        {
            SimpleFramework.GlobalGenerator.Build();
        }
        GameObject gameobj = new GameObject();
        k_LoginManager = gameobj.AddComponent<LoginManager>();
        Debug.Log("k_LoginManager init");
    }

    /// <summary>
    /// The listener is set before launching because the manager's getters and callbacks all forward
    /// to it.
    /// </summary>
    public static void Launch(IFrLoginListener listener,bool ignoreIfAccountExist=true)
    {
        k_LoginManager.SetListener(listener);
        k_LoginManager.LaunchOtherPlatform (ignoreIfAccountExist);
    }


    public static void NotifyOtherPlatformData(int resultId, string platformName, string param)
    {
        k_LoginManager.NotifyOtherPlatformData (resultId, platformName, param);
    }


    public static bool IsInitialize()
    {
        return k_LoginManager.IsInitialize();
    }

    /// <summary>
    /// The Lua side is asked to destroy the login system before the object itself is destroyed.
    /// Because the static is then null, the other forwarding methods throw until Init runs again.
    /// </summary>
    public static void Clear()
    {
        Debug.Log("FrLoginHelper clear");
        k_LoginManager.Destroy ();
        GameObject.Destroy(k_LoginManager.gameObject);
        k_LoginManager = null;
    }

    public static void QuickSdkLogin()
    {
        Debug.Log("FrLoginHelper.QuickSdkLogin");
        QuickSDK.getInstance().login();
    }
    
    /// <summary>
    /// A succ value of 1 means success; any other value restarts the QuickSDK login. The game id
    /// and device id come from the listener set in Launch, so Launch must have run on the current
    /// manager.
    /// </summary>
    public static void QuickLoginCallBack(int succ, quicksdk.UserInfo userInfo)
    {
        Debug.Log("FrLoginHelper.QuickLoginCallBack: " + userInfo);
        string address = FrConstantAction.GetServerAddress() + "/OtherLogin";
        Debug.Log("QuickLoginCallBack: " + address + ", " + userInfo);
        //正常
        if(succ == 1)
        {
            isQuickLogin = true;
            Debug.Log("QuickLogin Succeed");
            Dictionary<string,string> d =  new Dictionary<string,string>();
            d.Add("p", "quicksdk");
            d.Add("gameId", k_LoginManager.GetGameId().ToString());
            d.Add("deviceId", k_LoginManager.GetDeviceId());
            
            // uid and token are inserted as they are, so with game id 1001 the text starts
            // {"tellarenGameId":"1001","uid":"…
            string fauParam = "{\"tellarenGameId\":\"" + k_LoginManager.GetGameId() + "\",\"uid\":\"" + userInfo.uid + "\",\"token\":\"" + userInfo.token + "\"}";
            Debug.Log("paramsValue length: " + fauParam.Length);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(fauParam);
            d.Add("params", Convert.ToBase64String(bytes));
            // MakeWWW URL-encodes values, so Base64 '+', '/' and '=' reach the server intact.
            MakeWWW(address,d,OnCallBackLogin);
            
        }
        else
        {
            QuickSdkLogin();
        }        
    }

    /// <summary>
    /// The reply must be a JSON array: element 0 is the result, and element 1 is the account when
    /// the code is 0. On success the dictionary uses the same keys as the Lua path, with "name"
    /// empty and "email" taken from the account Name. A non-zero code is looked up as a
    /// localization key.
    /// </summary>
    private static void OnCallBackLogin(Libra.Unity.LIBWWW www)
    {
        Debug.Log("OnCallBackLogin length " + (www.text != null ? www.text.Length : 0));
        if (www.error != null)
        {
            LegendRoot.GetInstance().PopConfirmDialog("www.error",OnLoginFail);
            return;
        }
            FrAccount fa = new FrAccount();
            JsonData data = JsonMapper.ToObject(www.text);
            FrResult result = FrResult.Decode(data[0].ToJson());
            if(result.getCode() == 0)
            {
                Debug.Log("Login Success...");
                FrRepAccount repAccount = FrRepAccount.Decode(data[1].ToJson());
                fa.SetLoginAccount(repAccount);
                AccountRecord lastLoginAccount = fa.LastLoginAccount;
                Dictionary<string,object> LoginInfo = new Dictionary<string,object>();
                LoginInfo.Add("name", string.Empty);
                LoginInfo.Add("signature", lastLoginAccount.Signature);
                LoginInfo.Add("token", lastLoginAccount.Token);
                LoginInfo.Add("otherId", lastLoginAccount.OtherId);
                LoginInfo.Add("deviceId", lastLoginAccount.DeviceId);
                LoginInfo.Add("id", lastLoginAccount.Id);
                LoginInfo.Add("email", lastLoginAccount.Name);
                LoginInfo.Add("serverId", lastLoginAccount.ServerId);
                DistriConfig.loginString = repAccount.loginString;
                List<object> role = new List<object>();

                // Null role entries are skipped, so the role list can be shorter than
                // RoleInfoList.
                foreach(FrRepAccount.RoleInfo val in lastLoginAccount.RoleInfoList)
                {
                    Dictionary<string,object> r = new Dictionary<string,object>();
                    if(val != null)
                    {
                        r.Add("content",val.content);
                        r.Add("serverid",val.serverid);
                    role.Add(r);
                    }
                }
                LoginInfo.Add("roleInfo", role);
                k_LoginManager.OnLoginSuccessfully(LoginInfo);
                DistriConfig.loginString = repAccount.loginString;
            }
            else
            {
                string s = LocalizationManager.GetInstance().GetString(result.getCode().ToString());
                LegendRoot.GetInstance().PopConfirmDialog(s,OnLoginFail);     
            }
    }

    /// <summary>
    /// Appends the arguments as a query string, escaping only the values. For example,
    /// "h/OtherLogin" with p=quicksdk and gameId=1001 gives
    /// "h/OtherLogin?p=quicksdk&amp;gameId=1001". A null or empty dictionary leaves the address
    /// unchanged.
    /// </summary>
    private static void MakeWWW(string address,Dictionary<string,string> argsDic,Libra.Unity.LIBWWW.WWWDelegate callBack)
    {
        string psot = address;
        if(argsDic!=null&&argsDic.Count>0)
        {
            psot += "?";
            bool frist = true;
            foreach(KeyValuePair<string,string> kvp in argsDic)
            {
                if(frist)
                {
                    frist = false;
                }else{
                    psot += "&";
                }
                psot = psot + kvp.Key + "=" + Uri.EscapeDataString(kvp.Value ?? string.Empty);
            }
        }
        Libra.Unity.LIBWWW.MakeWWW(psot,
            (Libra.Unity.LIBWWW www) => {
                callBack(www);
            },
            () => {
                Debug.Log("网络错误");
                LegendRoot.GetInstance().PopConfirmDialog("网络错误",OnLoginFail);
            });
    }
    /// <summary>
    /// Has the button-callback signature PopConfirmDialog expects. It closes the dialog and then
    /// starts the QuickSDK login again.
    /// </summary>
    public static void OnLoginFail(AlertDialog alertDialog, byte whichButton, int dialogId) 
    {
        alertDialog.Cancel();
        QuickSdkLogin();
    }
}
