/*
 * Runs the login scene from level load to entering the game. When the level loads, it spawns the
 * DownRes prefab and starts its bundle update. When that update reports back through
 * ActivateLevelLoadFinish, the class registers two response handlers, builds the Lua, login and
 * server-region logic objects, and activates the Lua one. Callbacks then advance the flow:
 * resource update finished shows login, login finished shows the region picker, and a chosen
 * region fills the server addresses and connects, after an asset update if one is needed. A new
 * connection requests player data, whose reply leads to name creation or StartGame.
 */
using Libra;
using Libra.Ui;
using Libra.Unity;
using System;
using UnityEngine;
using Debuger = FrDebuger.Debuger;
using UnityEngine.Networking;
using UnityEngine.Events;
using g.net;
using System.Collections;
using System.Collections.Generic;
using SimpleFramework;
using LitJson;
using TellarenIap;
using FrLibs;

public class LogicEnterGame : ComLevelObj, LogicLogin.ILoginHandler, LogicLuaFramwork.IUpdateHandler, ISelectServerRegionHandler
{
    private LogicLuaFramwork m_LogicLuaFramework = null;
    private LogicLogin m_LogicLogin = null;
    private LogicSelectServerRegion m_LogicSelectServerRegion = null;
    /// <summary>
    /// Assigned in OnLevelLoadFinish; null before that, which SkipDownLoadRes guards against.
    /// </summary>
    private AssetBundleDownLoad abdl;
    /// <summary>
    /// Resource-update completion handler. The true passed here, unlike the false in OnBackToLogin,
    /// reaches FrLoginHelper.Launch when the login object is created on activation.
    /// </summary>
    public void OnUpdateResourceFinish()
    {
        GameApp.GetInstance().LoadTargetFrameRate();
        m_LogicLogin.SetIgnoreWhenAccountExist(true);
        LegendRoot.GetInstance().ActiveObj(m_LogicLogin);

    }

    /// <summary>
    /// Affects only the pre-login bundle update; AssetsUpload has no skip check.
    /// </summary>
    public void SkipDownLoadRes()
    {
        if (abdl != null)
        {
            abdl.skip = true;
        }
    }

    /// <summary>
    /// 发送打点统计消息
    /// </summary>
    protected void SendActiveMsg()
    {
        // Uses only the host part of GameServerAddress (text before the first colon) and always
        // targets port 10080; for example, host:9000 becomes host with port 10080.
        string param = "http://" + ConstantData.GameServerAddress.Split(new char[] { ':' })[0] + ":10080";

        //deviceType
        param = param + "?deviceType=" + ConstantData.OSP;

        //deviceId
        param = param + "&deviceId=" + ConstantData.DeviceId;

        //device  
        param = param + "&device=" + SystemInfo.deviceModel;

        //os
        param = param + "&os=" + SystemInfo.operatingSystem;

        //language
        string landC = GameData.GetInstance().GetLanCode();

        //screen
        param += "&screen=" + Screen.width + "*" + Screen.height;

        //language
        param += "&language=" + landC;

        //regChanel
        param += "&regChanel=" + ConstantData.GetChannelCode();

        // EscapeUriString percent-encodes spaces and similar characters from the device model and
        // OS strings, but leaves ?, & and = alone, so the query keeps its structure.
        param = Uri.EscapeUriString(param);
        // Constructing WWW starts the request; nothing here waits on or reads the response.
        WWW ww = new WWW(param);
    }

    /// <summary>
    /// OnLoginFinish
    /// </summary>
    /// <param name="uid"></param>
    public void OnLoginFinish(string uid)
    {
        // Order: store the id, swap the login UI for the region picker, then save the profile.
        ConstantData.UID = uid;
        LegendRoot.GetInstance().CancelObj(m_LogicLogin);

        LegendRoot.GetInstance().ActiveObj(m_LogicSelectServerRegion);
        UserData.GetInstance().SaveProfile();

        // Find only sees active objects; if UITips is absent or inactive, this throws after the
        // screen switch has already happened.
        MainLoginAnimation mlaimg = GameObject.Find("UITips").GetComponent<MainLoginAnimation>();
        mlaimg.EnableTouchBtn(true);
    }

    /// <summary>
    /// OnDecideServerRegion
    /// </summary>
    /// <param name="dic"></param>
    public void OnDecideServerRegion(Dictionary<string, object> dic)
    {
        MainLoginAnimation mlaimg = GameObject.Find("UITips").GetComponent<MainLoginAnimation>();
        mlaimg.EnableTouchBtn(false);

        // The integer overload of Random.Range excludes the max, so index is 1 to 7 and one of
        // title1 to title7 plays.
        int index = UnityEngine.Random.Range(1, 8);
        AudioManager.GetInstance().PlayVoice("Audio/title" + index);

        // Each cast assumes the key is present with a string value. A missing key throws
        // KeyNotFoundException, and any other type throws InvalidCastException, before any
        // connection starts.
        ConstantData.GameServerAddress = (string)dic["gameAddress"];
        ConstantData.BattleServerAddress = (string)dic["battleAddress"];
        ConstantData.GameAssetsAddress = (string)dic["assetsAddress"];
        ConstantData.AnnouncementAddress = (string)dic["announcementAddress"];
        ConstantData.IapAddress = (string)dic["iapAddress"];
        // IAP callbacks use only the game server's host; for example, host:9000 gives host.
        ConstantData.IapCallbackAddress = ConstantData.GameServerAddress.Split(new char[] { ':' })[0];

        Debug.Log("gameAddress " + ConstantData.GameServerAddress);
        Debug.Log("battleAddress " + ConstantData.BattleServerAddress);
        Debug.Log("assetsAddress " + ConstantData.GameAssetsAddress);
        Debug.Log("iapAddress " + ConstantData.IapAddress);
        Debug.Log("iapCallbackAddress " + ConstantData.IapCallbackAddress);
        Debug.Log("chatAddress " + dic["chatAddress"]);

        LegendRoot.GetInstance().CancelObj(m_LogicSelectServerRegion);
        LegendRoot.GetInstance().CancelObj(m_LogicLuaFramework);

        // The value must be a boxed int exactly; a boxed long or other numeric type fails this
        // unboxing cast.
        ConstantData.ServerId = (int)dic["serverId"];
        // Must come after GameServerAddress is set, because SendActiveMsg builds its target from
        // it.
        SendActiveMsg();

        // 连接服务器
        if (ConstantData.IsAssetNeedLoad)
        {
            // Started on LegendRoot. AssetsUpload runs the same InitConfig and StartToConnect
            // steps as the else branch, but only after the update completes.
            LegendRoot.GetInstance().StartCoroutine(AssetsUpload());
        }
        else
        {
            GameApp.GetInstance().InitConfig();
            NetworkManager.GetHandler().StartToConnect();
        }
    }
    /// <summary>
    /// 选中这个区服为半维护区
    /// </summary>
    /// <param name="maintenanceDuration">维护时间段</param>
    public void OnSelectedServerMaintenance(string maintenanceDuration)
    {
        string description = LocalizationManager.GetInstance().GetString("${UI_LOGIN_59}");
        // Looks the list up by its clone instance name; if it is absent or inactive, Find returns
        // null and SetActive throws before the dialog opens.
        GameObject.Find("UIServerList(Clone)").SetActive(false);
        LegendRoot.GetInstance().PopUserDefinedDialog(new LogicRefreshArenaRivalDialog(description),
            delegate (Libra.AlertDialog alertDialog, byte whichBtn, int dialogID)
            {
                alertDialog.Cancel();

                LegendRoot.GetInstance().GotoEnterGame();
                return;
            }, -1);
    }
    /// <summary>
    /// OnBackToLogin
    /// </summary>
    public void OnBackToLogin()
    {
        // 返回帐户登录界面
        LegendRoot.GetInstance().CancelObj(m_LogicSelectServerRegion);
        // This false, versus true after a resource update, is read when the login object is next
        // created.
        m_LogicLogin.SetIgnoreWhenAccountExist(false);
        LegendRoot.GetInstance().ActiveObj(m_LogicLogin);
    }
    public void CancleSelectServer()
    {
        // Does nothing until ActivateLevelLoadFinish has created the region picker.
        if (m_LogicSelectServerRegion != null)
        {
            MainLoginAnimation mlaimg = GameObject.Find("UITips").GetComponent<MainLoginAnimation>();
            mlaimg.EnableTouchBtn(false);
            LegendRoot.GetInstance().CancelObj(m_LogicSelectServerRegion);
        }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        // Time tasks are cleared on creation, ahead of the RegisterTimeTask calls StartGame makes
        // later in the flow.
        TimeUtil.ClearTimeTask();
        LoadLevelByAssetbundle(ConstantData.LoginScene);
    }

    /// <summary>
    /// Called by AssetBundleDownLoad when its update ends, including a skipped one.
    /// </summary>
    public void ActivateLevelLoadFinish()
    {
        // 注册返回消息监听器
        Libra.Unity.NetworkManager.GetHandler().RegisterResponseReceiver(-99, new UnityAction<LResponse>(OnMsg_SocketEvent));
        // OnDestroy must cancel these same ids and handlers, or they stay registered after this
        // object is destroyed.
        Libra.Unity.NetworkManager.GetHandler().RegisterResponseReceiver(1012, new UnityAction<LResponse>(OnMsg_GetPlayerData));

        // The logic objects are created only here, so the login and region-picker fields are null
        // until the bundle update finishes.
        m_LogicLuaFramework = new LogicLuaFramwork(this);
        m_LogicLogin = new LogicLogin(this);
        m_LogicSelectServerRegion = new LogicSelectServerRegion(this);

        LegendRoot.GetInstance().ActiveObj(m_LogicLuaFramework);
    }

    protected override void OnLevelLoadFinish()
    {
        base.OnLevelLoadFinish();

        #region 更新资源
        // The DownRes prefab must carry an AssetBundleDownLoad component; its Init starts the
        // update that later calls ActivateLevelLoadFinish.
        GameObject downResPrefab = Resources.Load("DownRes") as GameObject;
        GameObject abdlobj = GameObject.Instantiate(downResPrefab);
        abdl = abdlobj.GetComponent<AssetBundleDownLoad>();
        abdl.Init(this, m_LogicLogin);
        #endregion
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        Libra.Unity.NetworkManager.GetHandler().CancelResponseReceiver(-99, OnMsg_SocketEvent);
        Libra.Unity.NetworkManager.GetHandler().CancelResponseReceiver(1012, OnMsg_GetPlayerData);
    }

    void OnMsg_SocketEvent(LResponse response)
    {
        SocketEventResponse event_response = (SocketEventResponse)response;
        GSocketEvent socket_event = event_response.SocketEvent;

        // Only a new-connection event sends the player data request; other socket event types are
        // ignored.
        if (socket_event.GetStype() == GSocketEventType.CONNECTION_NEWCONNECT)
        {
            NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
        }
    }

    void OnMsg_GetPlayerData(LResponse response)
    {
        // Sent before LoginEnd, so it goes out whether the player proceeds to StartGame or to name
        // creation.
        GetTournamentWeekRewardRequest gtwrr = new GetTournamentWeekRewardRequest();
        NetworkManager.GetHandler().SendRequest(gtwrr);

        LoginEnd();
    }

    //更新资源
    IEnumerator AssetsUpload()
    {
        bool isAlreadyShowUploadUI = false;
        LogicAssetsLoad logicAssetsLoad = null;
        FileUpdateManager fileUpdateInstance = FileUpdateManager.GetInstance();
        // Uses the asset address from the chosen region and a downloads folder, with an empty
        // third argument where the bundle update passes a manifest name.
        fileUpdateInstance.Init(ConstantData.GameAssetsAddress, "downloads", string.Empty);
        fileUpdateInstance.StartUpdate();
        Debug.Log("start ********************************");
        Debug.Log("down:" + fileUpdateInstance.GetDownIsDone());
        Debug.Log("uncompress" + fileUpdateInstance.GetunCompressIsDone());
        // No skip check here, so the connection waits until both download and decompression
        // finish.
        while (!fileUpdateInstance.GetDownIsDone() || !fileUpdateInstance.GetunCompressIsDone())
        {
            if (!isAlreadyShowUploadUI)
            {
                if (fileUpdateInstance.IsNeedUpload() || fileUpdateInstance.IsNeedUncompress())
                {
                    isAlreadyShowUploadUI = true;
                    logicAssetsLoad = new LogicAssetsLoad();
                    LegendRoot.GetInstance().ActiveObj(logicAssetsLoad);
                }
            }
            yield return 0;
        }
        if (logicAssetsLoad != null)
        {
            LegendRoot.GetInstance().CancelObj(logicAssetsLoad);
        }
        // Same InitConfig-then-connect order as the no-update branch in OnDecideServerRegion; the
        // region picker is cancelled again before connecting.
        GameApp.GetInstance().InitConfig();
        LegendRoot.GetInstance().CancelObj(m_LogicSelectServerRegion);
        NetworkManager.GetHandler().StartToConnect();
        Debug.Log("StartToConnect");
    }
    IEnumerator AssetConfigLoad()
    {
        GameObject assetLoader = Instantiate(Resources.Load("UpLoad/AssetsConfigLoader")) as GameObject;
        FrLoadAssetBundleScript scr = assetLoader.GetComponent<FrLoadAssetBundleScript>();
        // Polls the loader's bInit once per frame, then waits one more frame before cancelling the
        // picker and connecting.
        while (scr.bInit == false)
        {
            yield return 0;
        }
        Debug.LogError("AssetLoader is over");
        yield return 0;
        LegendRoot.GetInstance().CancelObj(m_LogicSelectServerRegion);
        NetworkManager.GetHandler().StartToConnect();
    }
    IEnumerator PreLoadingAssetBundles()
    {
        yield return 0;
        LoginEnd();
    }

    void LoginEnd()
    {
        string pid16 = GameData.GetInstance().pid16;
        Debug.Log("pid16 " + pid16);
        Debug.Log("playername : " + GameData.GetInstance().playerName);
        // A null playerName goes through LogicCreatName, which calls StartGame via OnEnterGame; an
        // empty string counts as a name and goes straight to StartGame.
        if (GameData.GetInstance().playerName != null)
        {
            StartGame();
        }
        else
        {
            //player name
            LogicCreatName logiccreatename = new LogicCreatName();
            logiccreatename.OnEnterGame = StartGame;
            LegendRoot.GetInstance().ActiveObj(logiccreatename);
        }
    }

    void StartGame()
    {
        // GameObject.Find only sees active objects, so UIUDID must be active when StartGame runs,
        // or SetActive throws on null.
        GameObject go = GameObject.Find("UIUDID");
        go.SetActive(false);

        // Set before InitUtils; LogicLogin.GetGameId returns this same value afterwards.
        ConstantData.GameID = 1001;
        FrIapUtils.GetInstance().InitUtils(ConstantData.GameID,GameData.GetInstance().pid16,ConstantData.VERSION, ConstantData.ServerId, ConstantData.IapAddress, ConstantData.IapCallbackAddress, false);
        TutorialManagerHelper.BuildTutorial();
        TimeUtil.RegisterTimeTask(GameData.GetInstance().GetSpecialShopRefreshTime(), delegate
        {
            GameData.GetInstance().isHasSpecialShopRefresh = true;
        });
        // Adds a random offset in [0, 0.0013888889] to the reward time, so the registered time
        // differs between clients.
        TimeUtil.RegisterTimeTask(GameData.GetInstance().GetTournamentWeekRewardTime() + UnityEngine.Random.Range(0.0f, 0.0013888889f), delegate
        {
            GetTournamentWeekRewardRequest gtwrr = new GetTournamentWeekRewardRequest();
            NetworkManager.GetHandler().SendRequest(gtwrr);
        });

        // PlayerData is keyed by pid, while the IAP utils above take pid16.
        PlayerData.GetInstance().Load(GameData.GetInstance().pid);

        UserUploader.UploadUserInfoByCPWhenLogin();

        // 进入城镇或进入主角角色选择界面
        if (TutorialManagerHelper.IsFinish(TutorialType.DemoBattle)
            && TutorialManagerHelper.IsFinish(TutorialType.StoryTutorial2HuangGong)
            && TutorialManagerHelper.IsFinish(TutorialType.DrawCard)
            && TutorialManagerHelper.IsFinish(TutorialType.StoryTutorial3JiaoXueGuan))
        {
            // Reached only when all four tutorials are finished; otherwise StartGame ends after
            // setup without navigating. isFirstEnter chooses character selection over the city.
            if (GameData.GetInstance().isFirstEnter)
            {
                LegendRoot.GetInstance().GotoSelectMainCharacter();
            }
            else
            {
                LegendRoot.GetInstance().GotoCity();
            }
        }
    }
}
