/*
 * Bootstraps the game and acts as the shared hub that other code reaches through a static
 * instance. The startup coroutine checks for an emulator, downloads a comma-separated version list
 * to pick the review or official server, and then downloads a JSON config that can turn the log
 * overlays back on. It then wires the loading overlay, network callbacks, purchase callback and
 * socket handlers, and enters the login flow. Scene switches go through SetLegendMainLoop, which
 * replaces the main loop. Pop methods instead layer dialogs and panels over the current loop with
 * ActiveObj. The loading overlay and its timeout alert are shared state that ShowLoading and
 * HideLoading keep in step.
 */
using UnityEngine;
using System.Collections;
using System;
using Libra;
using Libra.Unity;
using Libra.Unity.UI;
using legend.battle.logic;
using TellarenIap;
using g.txt;
using g.net;
using ISManagerComponentScript;
using SimpleFramework;
using GameDataComponentScript;
using System.Collections.Generic;
using LitJson;
using g.save;

/// <summary>
/// The root object that is stored in the static instance once StartGame reaches its setup branch.
/// </summary>
public class LegendRoot : LIBRoot 
{
    /// <summary>
    /// Stays null until StartGame has finished both downloads and set it. Callers of GetInstance
    /// during that window get null.
    /// </summary>
    static LegendRoot instance;

    /// <summary>
    /// Created in StartGame and handed to the network manager. Its protocol-count callback drives
    /// the loading overlay.
    /// </summary>
    GNetworkProcess m_GNetworkProcess;
    /// <summary>
    /// A single loading overlay that is reused for the whole session. IsCreate tells whether it is
    /// currently shown, so it is never activated twice.
    /// </summary>
    UILegendLoading m_UILegendLoading;
    /// <summary>
    /// Holds the timeout dialog while it is open. It is cleared when any of its buttons is clicked,
    /// and HideLoading cancels it if it is still open.
    /// </summary>
    AlertDialogBuilder m_TimeroutAlert;
    /// <summary>
    /// Rolling message box built during startup. Server messages from receiver 2 are pushed into
    /// it.
    /// </summary>
    MsgBoxBuilder m_RollingMsg;

    /// <summary>
    /// Captured once during startup, before the orientation is forced to landscape, and never
    /// updated afterwards.
    /// </summary>
    int m_DeviceScreenWidth;
    int m_DeviceScreenHeight;

    public LegendRoot()
        : base()
    {
    }

    /// <summary>
    /// Can return null before startup completes. In the TutorialStoryTest scene it returns the main
    /// camera's component rather than this object.
    /// </summary>
    public static LegendRoot GetInstance()
    {
        return instance;
    }
    public int DeviceScreenWidth{
        get{ return m_DeviceScreenWidth;}
    }
    public int DeviceScreenHeight
    {
        get { return m_DeviceScreenHeight; }
    }

    public MsgBoxBuilder GetRollingMsg()
    {
        return m_RollingMsg;
    }
    public void PopAutoFadeTips(string tipsTxt)
    {
        ActiveObj(new LogicUiPopAutoAlphaText(tipsTxt));
    }
    /// <summary>
    /// Shows the recharge panel for the given points. It goes through GetInstance(), so it depends
    /// on the static instance rather than on this object.
    /// </summary>
    public void PopChongZhi(int points)
    {
        LogicChongZhi tipConfirm = new LogicChongZhi();
        tipConfirm.SetPoints(points);
        GetInstance().ActiveObj(tipConfirm);
    }
    /// <summary>
    /// Every built-in button label, the title and the message are set empty, so the passed view
    /// supplies all visible content. The builder is returned so callers can keep or cancel the
    /// dialog later.
    /// </summary>
    public AlertDialogBuilder PopUserDefinedDialog(DialogView dialogView, System.Action<AlertDialog, byte, int> onClick,int dialogId = -1)
    {
        AlertDialogBuilder dialogBuilder = BuildAlertDialog();
        dialogBuilder.SetNagetiveBtn(string.Empty).SetPositiveBtn(string.Empty).SetView( dialogView ).SetTitle(string.Empty).SetMessage(string.Empty)
            .SetDialogId( dialogId).SetClickListener(onClick).Launch();
        return dialogBuilder;
    }
    /// <summary>
    /// A null onClick falls back to DefaultDialogClick, which only closes the dialog. The positive
    /// label is used as passed, so the empty default is not replaced by a localized label as it is
    /// in PopQueryDialog. The negative button is always left empty.
    /// </summary>
    public void PopConfirmIconDialog(string title, string msg, List<IconView> iconList, LegendIconDialogView.NewCharacterGetHandler handler = null, 
        System.Action<AlertDialog, byte, int> onClick = null, string positiveBtnName = "", int fontsize = 18)
	{
        if (onClick == null)
        {
            onClick = DefaultDialogClick;
        }
		LegendIconDialogView  legendIconDialogView = new LegendIconDialogView(iconList,handler, true);
		legendIconDialogView.fontsize=fontsize;
		AlertDialogBuilder dialogBuilder = BuildAlertDialog();
        dialogBuilder.SetNagetiveBtn(string.Empty).SetPositiveBtn(positiveBtnName)
			.SetView(legendIconDialogView)
            .SetTitle(title).SetMessage(msg).SetClickListener(onClick).Launch();
    }
    /// <summary>
    /// Like PopConfirmIconDialog, but the negative button gets a localized label and the price
    /// travels with the dialog through SetParam for the click handler to use.
    /// </summary>
    public void PopSellItemConfirmIconQueryDialog(string title, string msg,  List<IconView> iconList,int price, LegendSellItemIconDialogView.NewCharacterGetHandler handler = null,
        System.Action<AlertDialog, byte, int> onClick = null, string positiveBtnName = "")
    {
        if (onClick == null)
        {
            onClick = DefaultDialogClick;
        }
        AlertDialogBuilder dialogBuilder = BuildAlertDialog();
        dialogBuilder.SetNagetiveBtn(LocalizationManager.GetInstance().GetString("${UI_MSG_2}")).SetPositiveBtn(positiveBtnName)
            .SetView(new LegendSellItemIconDialogView(iconList, handler , true))
            .SetTitle(title).SetMessage(msg).SetClickListener(onClick).SetParam(price).Launch();
    }
    /// <summary>
    /// Empty button names fall back to localized labels. The icon view is built with a null handler
    /// and the flag false, whereas PopConfirmIconDialog passes true.
    /// </summary>
    public void PopQueryIconDialog(string title, string msg, List<IconView> iconList, System.Action<AlertDialog, byte, int> onClick, 
        string positiveBtnName = "", string nagetiveBtnName = "")
    {
        if (onClick == null)
        {
            onClick = DefaultDialogClick;
        }
        if (string.IsNullOrEmpty(positiveBtnName))
        {
            positiveBtnName = LocalizationManager.GetInstance().GetString("${UI_MSG_1}");
        }
        if (string.IsNullOrEmpty(nagetiveBtnName))
        {
            nagetiveBtnName = LocalizationManager.GetInstance().GetString("${UI_MSG_2}");
        }
        AlertDialogBuilder dialogBuilder = BuildAlertDialog();
        dialogBuilder.SetNagetiveBtn(nagetiveBtnName).SetPositiveBtn(positiveBtnName)
            .SetView(new LegendIconDialogView(iconList, null, false))
            .SetTitle(title).SetMessage(msg).SetClickListener(onClick).Launch();
    }

    /// <summary>
    /// Convenience overload. Button 1 runs callBack, and the dialog is cancelled after any button.
    /// It passes -1 and empty names, so the full overload fills in the default labels.
    /// </summary>
    public void PopQueryDialog(string msg, UnityEngine.Events.UnityAction callBack)
    {
        PopQueryDialog(msg,(AlertDialog alertDialog, byte whichButton, int dialogId)=>
            { 
                if( whichButton == 1){ callBack.Invoke(); } 
                alertDialog.Cancel();
            }, -1, string.Empty, string.Empty);
    }

    /// <summary>
    /// A null onClick defaults to closing the dialog, and empty button names become localized
    /// labels. The result has no title, and msg is its only text. The builder is returned so a
    /// caller can keep a handle, as the loading timeout does.
    /// </summary>
    public AlertDialogBuilder PopQueryDialog(string msg, System.Action<AlertDialog, byte, int> onClick = null, int dialogId = -1, string positiveBtnName = "", string nagetiveBtnName="")
    {
        if (onClick == null)
        {
            onClick = DefaultDialogClick;
        }
        if (string.IsNullOrEmpty(positiveBtnName))
        {
            positiveBtnName = LocalizationManager.GetInstance().GetString("${UI_MSG_1}");
        }
        if (string.IsNullOrEmpty(nagetiveBtnName))
        {
            nagetiveBtnName = LocalizationManager.GetInstance().GetString("${UI_MSG_2}");
        }
        AlertDialogBuilder dialogBuilder = BuildAlertDialog();
        dialogBuilder.SetNagetiveBtn(nagetiveBtnName).SetPositiveBtn(positiveBtnName).SetView(new LegendDialogView(false)).SetTitle(string.Empty).SetMessage(msg)
            .SetDialogId(dialogId).SetClickListener(onClick).Launch();
        return dialogBuilder;
    }

    /// <summary>
    /// Identical to PopQueryDialog except that its LegendDialogView is constructed with true
    /// instead of false.
    /// </summary>
    public AlertDialogBuilder PopQueryDialogBeforeRes(string msg, System.Action<AlertDialog, byte, int> onClick = null, int dialogId = -1, string positiveBtnName = "", string nagetiveBtnName = "")
    {
        if (onClick == null)
        {
            onClick = DefaultDialogClick;
        }
        if (string.IsNullOrEmpty(positiveBtnName))
        {
            positiveBtnName = LocalizationManager.GetInstance().GetString("${UI_MSG_1}");
        }
        if (string.IsNullOrEmpty(nagetiveBtnName))
        {
            nagetiveBtnName = LocalizationManager.GetInstance().GetString("${UI_MSG_2}");
        }
        AlertDialogBuilder dialogBuilder = BuildAlertDialog();
        dialogBuilder.SetNagetiveBtn(nagetiveBtnName).SetPositiveBtn(positiveBtnName).SetView(new LegendDialogView(true)).SetTitle(string.Empty).SetMessage(msg)
            .SetDialogId(dialogId).SetClickListener(onClick).Launch();
        return dialogBuilder;
    }
    /// <summary>
    /// A single-button dialog: the negative label is empty, and only the positive label gets a
    /// localized default.
    /// </summary>
    public AlertDialogBuilder PopConfirmDialog(string msg, System.Action<AlertDialog, byte, int> onClick = null, int dialogId = -1, string positiveBtnName = "")
    {
        if (onClick == null)
        {
            onClick = DefaultDialogClick;
        }
        if (string.IsNullOrEmpty(positiveBtnName))
        {
            positiveBtnName = LocalizationManager.GetInstance().GetString("${UI_MSG_1}");
        }
        AlertDialogBuilder dialogBuilder = BuildAlertDialog();
        dialogBuilder.SetNagetiveBtn(string.Empty).SetPositiveBtn(positiveBtnName).SetView(new LegendDialogView(false)).SetTitle(string.Empty).SetMessage(msg)
            .SetDialogId(dialogId).SetClickListener(onClick).Launch();
        return dialogBuilder;
    }

    public void PopDialogBox(string text, UnityEngine.Events.UnityAction onDialogOver = null)
    {
        ActiveObj(new LegendDialogBox(text, onDialogOver));
    }

    /// <summary>
    /// Reads the tutorial story entries for the range start..end from the story table and plays
    /// them in a tutorial box. onDialogOver is handed to that box.
    /// </summary>
    public void PopStoryTutorialDialogBox(int start, int end, UnityEngine.Events.UnityAction onDialogOver = null)
    {
        List<g.txt.TXTFactory.TXTstory> stories = StoryReader.GetInstance().GetTutorialStoryTable(start, end);
        ActiveObj(new LogicStoryTutorialBox(stories, onDialogOver));
    }

    /// <summary>
    /// Does nothing when the user's doNotShowHelp entry for helpID is true. helpID must be a valid
    /// index into that collection, otherwise the lookup fails before anything is shown.
    /// </summary>
    public void PopHelpWithImage(int helpID)
    {
        if (UserData.GetInstance().doNotShowHelp[helpID] == true)
        {
            return;
        }
        LogicUIHelpWithImage uiHelpWithImage = new LogicUIHelpWithImage();
        uiHelpWithImage.SetHelpId(helpID);
        GetInstance().ActiveObj(uiHelpWithImage);
    }

    public void PopPurchaseEnergy()
    {
        ActiveObj(new LogicBuyEnergy());
    }
    public void PopIAPShop()
    {
        ActiveObj(new LogicUIIAPList());
    }
    public void PopShopList()
    {
        ActiveObj(new LogicUIStoreList());
    }
    public void PopGoldShop()
    {
        ActiveObj(new LogicIapShop(IapGoodsData.PurchaseType.Gold));
    }
   
    public void PopPurchaseGrid(LogicLackGrid.GridType gridType)
    {
        ActiveObj(new LogicLackGrid(gridType));
    }
    /// <summary>
    /// With no network reachability the purchase is silently skipped. Otherwise the loading overlay
    /// is shown with its timeout disabled, and it stays up until PurchaseCallback calls
    /// HideLoading.
    /// </summary>
    public void DoIap(string id)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            TellarenIap.FrIapUtils.GetInstance().DoPurchase(id, FrPayType.QUICKSDK);
            ShowLoading(false);
        }
    }

    /// <summary>
    /// Only GotoEnterGame assigns this. CancelSelectServer and SkipDownLoadRes do nothing until it
    /// has run.
    /// </summary>
    private LogicEnterGame logicEnterGame;

    /// <summary>
    /// Returns to login. In order, it closes the socket, saves player data, clears game data and
    /// tutorial state, and releases pooled objects. Only after that does it install a fresh
    /// LogicEnterGame, so the new login flow starts from empty state. This is used at startup, on
    /// loading timeout and when the socket closes.
    /// </summary>
    public void GotoEnterGame()
    {
        NetworkManager.GetHandler().CloseConection();
        PlayerData.GetInstance().Save();
        GameData.GetInstance().Clear();
        TutorialManager.GetInstance().ClearTutorial();
        if (ObjectPool.GetInstance() != null) 
            ObjectPool.GetInstance().ReleaseAll();
        logicEnterGame = new LogicEnterGame();
        SetLegendMainLoop(logicEnterGame);
    }
    public void CancelSelectServer()
    {
        if(logicEnterGame!=null)
        {
            logicEnterGame.CancleSelectServer();
        }
    }
    public void SkipDownLoadRes()
    {
        if (logicEnterGame != null)
        {
            logicEnterGame.SkipDownLoadRes();
        }
    }
    /// <summary>
    /// Pooled objects are released before the city loop replaces the current one.
    /// </summary>
    public void GotoCity()
    {
        if (ObjectPool.GetInstance() != null) 
            ObjectPool.GetInstance().ReleaseAll();
        SetLegendMainLoop(new LogicCity());
    }

    /// <summary>
    /// Unlike the other Goto methods, this layers the smithy over the current main loop with
    /// ActiveObj instead of replacing it.
    /// </summary>
    public void GotoSmithy()
    {
        GetInstance().ActiveObj(new LogicSmithyNew());

    }

    public void GotoInfinity()
    {
        SetLegendMainLoop(new LogicInfinityScene());
    }

    public void GotoSelectMainCharacter()
    {
        SetLegendMainLoop(new LogicSelectScene());
    }

    public void GotoGemDrawCard()
    {
        SetLegendMainLoop(new LogicDrawCardSence(DrawCardType.Gem));
    }

    public void GotoFriendshipDrawCard()
    {
        SetLegendMainLoop(new LogicDrawCardSence(DrawCardType.Friendship));
    }

    public void GotoGacha()
    {
        SetLegendMainLoop(new LogicGachaScene());
    }

    public void GotoMap(bool isFromMainCity, int regionIndex = -1)
    {
        SetLegendMainLoop(new LogicMapScene(isFromMainCity, regionIndex));
    }

    public void GotoStoryTutorialScene(string name)
    {
        SetLegendMainLoop(new StoryTutorialSceneController(name));
    }

    /// <summary>
    /// The battle type is set to no-battle before the formation panel opens over the current loop.
    /// </summary>
    public void GotoCityFormation()
    {
        BattleOriginalInfo.GetInstance().BattleType = ConstantData.BT_NoBattle;
        LogicFormationCompiled logic = new LogicFormationCompiled(true);
        ActiveObj(logic);
    }

    public void GotoBattle()
    {
        SetLegendMainLoop(new InBattleController());
    }

    /// <summary>
    /// If the dungeon character list is null or empty, a start panel of type 1 is shown first, and
    /// the dungeon loop begins only when that panel calls setOffHandle. Otherwise the dungeon loop
    /// starts at once.
    /// </summary>
    public void GotoDungeon()//道标
    {

        if (GameData.GetInstance().Player.playerFight.dungeon.dungeonCharacterList == null || 
            GameData.GetInstance().Player.playerFight.dungeon.dungeonCharacterList.Count == 0)
        {
            LogicUIDungeonStart logicUIDungeonStart = new LogicUIDungeonStart(1);
            logicUIDungeonStart.setOffHandle = delegate()
            {
                SetLegendMainLoop(new InDungeonController());
            };
            GetInstance().ActiveObj(logicUIDungeonStart);
        }
        else
        {
            SetLegendMainLoop(new InDungeonController());
        }
    }

    /// <summary>
    /// Same flow as GotoDungeon, but it uses the event dungeon's character list, start panel type 2
    /// and the activity controller.
    /// </summary>
    public void GotoDungeonActivity()
    {
			if (GameData.GetInstance().Player.playerFight.dungeonEvent.dungeonCharacterList == null ||
				GameData.GetInstance().Player.playerFight.dungeonEvent.dungeonCharacterList.Count == 0) 
            {
            LogicUIDungeonStart logicUIDungeonStart = new LogicUIDungeonStart(2);
            logicUIDungeonStart.setOffHandle = delegate()
            {
                SetLegendMainLoop(new InDungeonActivityController());
            };
            GetInstance().ActiveObj(logicUIDungeonStart);
        }
        else
        {
            SetLegendMainLoop(new InDungeonActivityController());
        }
    }
	
    /// <summary>
    /// 退出战斗到城镇
    /// </summary>
    public void ExitBattle()
    {
        // Any nonzero equipmentAndCharacterAblityUp sends the player to the city whatever the
        // battle type. With 0, the type picks the destination. For example, BT_DungeonBattle goes
        // to GotoDungeon, and any unlisted type falls to the city.
        if (BattleOriginalInfo.GetInstance().equipmentAndCharacterAblityUp == 0)
        {
            switch (BattleOriginalInfo.GetInstance().BattleType)
            {
                case ConstantData.BT_PlotlineBattle:
                case ConstantData.BT_TeachDemo:
                case ConstantData.BT_PlotlineTeachTwo:
                case ConstantData.BT_PlotlineTeachThree:
                    // Plotline and teaching battles keep their scene bundle before returning to
                    // the map, which is opened with isFromMainCity false.
                    SceneManager3D.GetInstance().DontDestroyBundle();
                    GetInstance().GotoMap(false);
                    break;
                case ConstantData.BT_DungeonBattle:
                    GetInstance().GotoDungeon();
                    break;
                case ConstantData.BT_PlotlineBattleFromSmithy:
                    GetInstance().GotoSmithy();
                    break;
                case ConstantData.BT_InfinityBattle:
					GetInstance().GotoInfinity();
                    break;
                case ConstantData.BT_DungeonActivityBattle:
                    GetInstance().GotoDungeonActivity();
                    break;
                default:
                    GetInstance().GotoCity();
                    break;

            }
        }
        else
        {
            GetInstance().GotoCity();
        }		
    }

    /// <summary>
    /// winTeam 0 opens the win story and 1 opens the lose story for the current level. Any other
    /// value opens none. The continuation runs once isStoryState is false, which is on the first
    /// check if no story is playing. It then either releases the pool and goes to the gacha scene,
    /// or calls ExitBattle.
    /// </summary>
    public void BattleOver(bool isNeedDrawCards)
    {
        if (SceneManager3D.GetInstance().battleManager.GPlayer.winTeam == 0)
        {
             SceneManager3D.GetInstance().OpenStoryMode(SceneManager3D.GetInstance().battleManager.battleManagerData.LevelID,0, (int)OB_StoryState.OB_WIN);
        }
        else if (SceneManager3D.GetInstance().battleManager.GPlayer.winTeam == 1)
        {
             SceneManager3D.GetInstance().OpenStoryMode(SceneManager3D.GetInstance().battleManager.battleManagerData.LevelID,0, (int)OB_StoryState.OB_LOSE);
        }

        SceneManager3D.GetInstance().StartCoroutine(SceneManager3D.GetInstance().DoWaitForCondition(delegate() { return !SceneManager3D.GetInstance().isStoryState ;},
            delegate() 
            {
                if (isNeedDrawCards)
                {
                    if (ObjectPool.GetInstance() != null) 
                        ObjectPool.GetInstance().ReleaseAll();
                    GotoGacha();
                }
                else
                {
                    ExitBattle();
                }
            }
		));
    }

    /// <summary>
    /// Writes every TextAsset under Resources/Config to LoginConfigPath + name + ".bytes",
    /// replacing existing files. The directory is created if it is missing. The path is joined by
    /// plain concatenation, so it must end with a separator.
    /// </summary>
    void CopyLocalConfig()
    {
        string configPath = ConstantData.LoginConfigPath;
        if (!System.IO.Directory.Exists(configPath))
        {
            System.IO.Directory.CreateDirectory(configPath);
        }
        UnityEngine.Object[] objArr = Resources.LoadAll("Config/", typeof(TextAsset));
        System.IO.FileStream file;
        TextAsset text;
        for (int i = 0; i < objArr.Length; ++i)
        {
            file = System.IO.File.Open(configPath + objArr[i].name + ".bytes", System.IO.FileMode.Create);
            text = (TextAsset)objArr[i];
            file.Write(text.bytes, 0, text.bytes.Length);
            file.Flush();
            file.Close();
        }

    }

    /// <summary>
    /// Marks the app as an emulator when the result contains "intel" or "amd" in any letter case.
    /// Otherwise it clears the flag. Both outcomes are logged at error level.
    /// </summary>
    private  void CheckEmuCallback(string result)
    {
        Debug.Log(result);
        if (result.ToLower().Contains("intel") || result.ToLower().Contains("amd"))
        {
            GameApp.GetInstance().isEmu = true;
            Debug.LogError("IsEmu:" + GameApp.GetInstance().isEmu);
        }
        else
        {
            GameApp.GetInstance().isEmu = false;
            Debug.LogError("IsEmu:" + GameApp.GetInstance().isEmu);
        }
    }

    /// <summary>
    /// Runs as Start's coroutine. The two downloads are yielded one after the other, because the
    /// second URL depends on the first result. Only after both does the scene check decide whether
    /// full setup runs.
    /// </summary>
    IEnumerator StartGame()
    {
        
        // The result string from the Android-side check decides isEmu, and that flag gates the
        // analytics start below.
        string emuResult = CurrentActivity.getInstance().JavaObject.Call<string>("CheckEmulator");
        CheckEmuCallback(emuResult);
        string channelName = "Tellaren";
        channelName = "GooglePlay";
        channelName = "长尾";
        Debug.LogError("channelName:" + channelName);
            // The analytics session is started only on devices not marked as emulators.
            if (!GameApp.GetInstance().isEmu)
            {
                TapDB.onStart("YOUR_TAPDB_APP_ID", channelName, "v1.08", true);
            }

        ExternMsgCallback.GetInstance();
        QKHandle.GetInstance();
       
        // Both log objects are hidden here and re-enabled only if the downloaded config has
        // showlog greater than 0.
        GameObject reporter = GameObject.Find("Reporter");
        if (reporter != null)
        { reporter.SetActive(false); } //LIBDebug
        GameObject logCanvas = GameObject.Find("LogCanvas");
        if (logCanvas != null)
        { logCanvas.SetActive(false); }
		string reviewTxt;
		string configTxt;
		string reviewConfigTxt;
       
        {
            reviewTxt = "https://cdn.legend-game.example/china_release/review_v.txt";
			configTxt = "https://cdn.legend-game.example/china_release/legend_config_china.txt";
            reviewConfigTxt = "https://cdn.legend-game.example/china_release/legend_config_china_review.txt";
        }
        
        //get version.txt

        WWW www = new WWW(reviewTxt + "?t=" + UnityEngine.Random.Range(100, 1000000));
        // A random query value is appended, so each request URL differs. The coroutine resumes
        // only when the download finishes or fails.
        yield return www;
        // This is true only when one comma-separated entry equals ConstantData.VERSION exactly.
        // Entries are not trimmed, so with VERSION "1.1" the text "1.0,1.1" matches, but "1.0,
        // 1.1" does not, because the entry is " 1.1".
        bool gotoReview = false;
        try
        {
            // A failed download always means the official server.
            if (www.error != null)
            {
                //version.txt没获取到，就去正服。
                AppConst.SetToOfficialServer();
                Debug.Log("GetTextError Still Goto Official Server");
            }
            else
            {
                //解析服务器获取到的version
                String[] versionsForReview = www.text.Split(new char[] { ',' });
                Debug.Log(www.text);
                foreach (var v in versionsForReview)
                {
                    if (ConstantData.VERSION == v)
                    {
                        gotoReview = true;
                        break;
                    }
                }
                //判断是否走审核服
                if (gotoReview)
                {
                    AppConst.SetToReviewServer();

                    Debug.Log("Goto Review Server");
                }
                else
                {
                    AppConst.SetToOfficialServer();
                    Debug.Log("Goto Official Server");
                }

            }
        }
        catch (Exception e)
        {
            // Any exception also falls back to the official server. gotoReview keeps whatever
            // value it had reached, which then still chooses the review config below.
            Debug.LogError(e.Message);
            //出现异常还是走正服
            AppConst.SetToOfficialServer();
            Debug.Log("CatchException Goto Official Server");
        }

        //正服Config
        string fileName = configTxt;
        //修改为审核Config
        if (gotoReview)
        {
            // The review server reads its own config file. Otherwise the official config is used.
            fileName = reviewConfigTxt;
        }
        //获取真正Config
        WWW lcWWW = new WWW(fileName + "?t=" + UnityEngine.Random.Range(100, 1000000));
        // A failed config download is ignored, and startup continues without the config being
        // stored.
        yield return lcWWW;
        try
        {
            //配置没下载成功 does nothing
            if (lcWWW.error != null)
            {
            }
            else
            {
                // The whole parsed config is stored in GameData for later lookups. A parse failure
                // throws and is caught below.
                JsonData config = JsonMapper.ToObject(lcWWW.text);
                GameData.GetInstance().GetImageUrlJason = config;
                if (config.Keys.Contains("showlog"))
                {
                    // A showlog value that is not an integer makes this conversion throw. The
                    // catch below then logs it, and the log objects stay hidden.
                    int showlog = (int)config["showlog"];
                    Debug.Log("showlog:" + showlog);
                    if (showlog > 0)
                    {
                        if (reporter != null)
                        { reporter.SetActive(true); } //LIBDebug
                        if (logCanvas != null)
                        { logCanvas.SetActive(true); }
                    }
                }
                else
                {
                    Debug.Log("does not constains key showlog");
                }

            }
        }
        catch (Exception e)
        {
            // Config problems are only logged. Startup continues either way.
            Debug.Log(e.Message);
        }

        // In the TutorialStoryTest scene, only instance is set, taken from the main camera's
        // LegendRoot. None of the setup below runs, including GotoEnterGame.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("TutorialStoryTest"))
        {
            instance = Camera.main.GetComponent<LegendRoot>();

        }
        else
        {
            // The base start runs before instance is published and before any handler is
            // registered.
            base.Start();
            instance = this;

            LocalizationManager.GetInstance().SetLanguage(Application.systemLanguage);

            CopyLocalConfig();
            LoadOriginalLocUtil.LoadLoginLoc();


            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // The screen size is read before orientation and autorotation are forced to landscape.
            m_DeviceScreenWidth = Screen.width;
            m_DeviceScreenHeight = Screen.height;
            Screen.orientation = ScreenOrientation.LandscapeRight;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
            LIBDebug.EnableLog = true;
            ResourcesLoad.SetMemoryRecoveryCount(0);
            ResourcesLoad.SetLoader(new LegendResourcesLoader());
            // On timeout the overlay is removed, if it is shown, and a confirm dialog is kept in
            // m_TimeroutAlert. Any button clears that field, and button 1 returns to login through
            // GotoEnterGame.
            m_UILegendLoading = new UILegendLoading();
            m_UILegendLoading.onTimeout = delegate()
            {
                if (m_UILegendLoading.IsCreate())
                {
                    CancelObj(m_UILegendLoading);
                }
                m_TimeroutAlert = PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_9}"), delegate(AlertDialog alertDialog, byte whichButton, int dialogId)
                {
                    alertDialog.Cancel();
                    m_TimeroutAlert = null;  
                    if (whichButton == 1)
                    {
                        GotoEnterGame();
                    }
                });
            };
            m_GNetworkProcess = new GNetworkProcess();
            // A count of 0 hides the overlay, and any other count shows it. ShowLoading ignores
            // repeat calls while the overlay is up, so rising counts don't stack overlays.
            m_GNetworkProcess.onProtocolCountChange = delegate(int count)
            {
                if (count == 0)
                {
                    HideLoading();
                }
                else
                {
                    ShowLoading();
                }

            };
			m_GNetworkProcess.onProtocolError = delegate(int errorCode)
			{                
                // The numeric error code is wrapped as ${code} and looked up as a localization
                // key. The dialog only closes when clicked.
                PopConfirmDialog(LocalizationManager.GetInstance().GetString("${" + errorCode + "}"), DefaultDialogClick);

			};
            NetworkManager.GetHandler().SetNetworkProcess(m_GNetworkProcess);

            // load user profile
            UserData.GetInstance().LoadProfile();
            // A stored "0" disables the store banner. Any other value, including a missing one,
            // enables it. OnApplicationQuit writes it back as "1" or "0".
            string mShow = SaveDataByKeyValue.GetString("storebanner_show313");
            if (mShow == "0")
                UserData.GetInstance().showBannerWhenOpenStore = false;
            else
                UserData.GetInstance().showBannerWhenOpenStore = true;

            // The fade, loading-tips and mouse-effect prefabs load through the resource loader set
            // a few lines above.
            UIRootScript.SetFadeEffect(ResourcesLoad.LoadAssetByResourceLoad<global::Libra.Unity.UI.FadePanel>("BeforeRes/FadeEffect"));
            UIRootScript.SetupLoadingTips(ResourcesLoad.LoadAssetByResourceLoad<LegendLoadingTips>("BeforeRes/LoadingTips"));
            UIRootScript.SetupMouseEffect(ResourcesLoad.LoadAssetByResourceLoad<LegendMouseEffect>("BeforeRes/MouseEffect"));
            LIBView view = new LegendRollMsgView();
            m_RollingMsg = base.BuildMsgBox();
            m_RollingMsg.SetView(view);

            // Each known status picks a localized message. Cancel and unknown statuses set the
            // message but show no dialog. Every path ends in HideLoading, which removes the
            // overlay that DoIap left up without a timeout.
            FrIapUtils.GetInstance().PurchaseCallback = delegate(FrPurchaseResult result)
            {
                Debug.Log("FrIapUtils.GetInstance().PurchaseCallback " + result.Status + " " + result.ErrorMessage);

                string status_message = "";
                switch (result.Status)
                {
                    case FrIapStatus.PURCHASE_SUCCESS:
                        {
                            status_message = LocalizationManager.GetInstance().GetString("${LOC_IAP_MESSAGE_1}");
                            PopConfirmDialog(status_message);//error feed back window
                        }
                        break;
                    case FrIapStatus.PURCHASE_FAIL:
                        {
                            status_message = LocalizationManager.GetInstance().GetString("${LOC_IAP_MESSAGE_2}");
                            PopConfirmDialog(status_message);//error feed back window
                        }                     
                        break;
                    case FrIapStatus.PURCHASE_CANCEL:
                        {
                            status_message = LocalizationManager.GetInstance().GetString("${LOC_IAP_MESSAGE_3}");
                        }
                        break;
                    case FrIapStatus.AUTHORIZE_FAIL:
                        {
                            status_message = LocalizationManager.GetInstance().GetString("${LOC_IAP_MESSAGE_4}");
                            PopConfirmDialog(status_message);//error feed back window
                        }
                        break;
                     case FrIapStatus.VALIDATE_TIMEOUT:
                        {
                            status_message = LocalizationManager.GetInstance().GetString("${LOC_IAP_MESSAGE_5}");
                            PopConfirmDialog(status_message);//error feed back window
                        }
                        break;
                    default:
                        status_message = "iap error " + result.Status;
                        break;

                }
                HideLoading();
            };    
            

            // Only socket events of type CLOSE_CAUSE_CLOSED are handled, and other types are
            // ignored. Code 4 uses a custom dialog view, and other codes get a confirm dialog. The
            // code is used as a localization key in both cases, and any button returns to login.
            NetworkManager.GetHandler().RegisterResponseReceiver(-99, (LResponse response)=>{
                SocketEventResponse socketEventResponse = response as SocketEventResponse;
                if (socketEventResponse.SocketEvent.GetStype() == GSocketEventType.CLOSE_CAUSE_CLOSED)
                {
                    if (socketEventResponse.SocketEvent.GetCode() == 4)
                    {
                        string errorCode = LocalizationManager.GetInstance().GetString("${" + socketEventResponse.SocketEvent.GetCode() + "}");
                        GetInstance().PopUserDefinedDialog(new LogicRefreshArenaRivalDialog(errorCode), delegate(AlertDialog alertDialog, byte whichBtn, int dialogID)
                        {
                            alertDialog.Cancel();
                            GotoEnterGame();
                        },-1);
                       
                    }
                      else
                      {
                          PopConfirmDialog(LocalizationManager.GetInstance().GetString("${" + socketEventResponse.SocketEvent.GetCode() + "}"), delegate(AlertDialog alertDialog, byte whichButton, int dialogId)
                            {
                                 alertDialog.Cancel();
                                 GotoEnterGame();
                            }); 
                      }
                }
            });

            // Each rolling message response is pushed into the shared rolling box as a one-item
            // array.
            NetworkManager.GetHandler().RegisterResponseReceiver(2, (LResponse response)=>{
                RollingMessageResponse rollingMsgResponse = response as RollingMessageResponse;
                m_RollingMsg.Push(new string[]{rollingMsgResponse.messageString});
            });

            // Login starts only after every callback and receiver above is registered.
            GotoEnterGame();
        }
    }
    /// <summary>
    /// Startup is moved into a coroutine so it can wait on the downloads. The base Start is called
    /// from inside it.
    /// </summary>
    protected override void Start()
    {
        StartCoroutine(StartGame());
    }

    /// <summary>
    /// The base update runs first. Then, every frame, TimeUtil is fed the server timestamp and
    /// offset from the network manager.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        TimeUtil.Update(NetworkManager.GetHandler().GetServerTimeStamp(), NetworkManager.GetHandler().GetOffsetMillisecond());
    }
    /// <summary>
    /// 给www回调用的
    /// </summary>
    public void WWWShowLoading()
    {
        ShowLoading();
    }

    /// <summary>
    /// 给www回调用的
    /// </summary>
    public void WWWHideLoading()
    {
        HideLoading();
    }

    /// <summary>
    /// 封包包括www下载文件都使用此方法
    /// </summary>
    public void ShowLoading(bool enableTimeout = true)
    {
        if (!m_UILegendLoading.IsCreate())
        {
            m_UILegendLoading.enableTimeout = enableTimeout;
            ActiveObj(m_UILegendLoading);
        }
    }

    /// <summary>
    /// Also closes the timeout alert if it is still open, so a late response removes both the
    /// overlay and the timeout dialog.
    /// </summary>
    void HideLoading()
    {
        if (m_UILegendLoading.IsCreate())
        {
            CancelObj(m_UILegendLoading);
        }
        if (m_TimeroutAlert != null)
        {
            CancelObj(m_TimeroutAlert);
        }
    }
    /// <summary>
    /// The fallback click handler used when callers pass no onClick. It closes the dialog for any
    /// button.
    /// </summary>
    private void DefaultDialogClick(AlertDialog alertDialog, byte whichButton, int dialogId)
    {
        alertDialog.Cancel();
    }

    /// <summary>
    /// Saves player data, persists the banner flag under the same key that StartGame reads, and
    /// uploads user info when the app quits.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerData.GetInstance().Save();
        SaveDataByKeyValue.SetString("storebanner_show313", UserData.GetInstance().showBannerWhenOpenStore ? "1" : "0");
        UserUploader.UploadUserInfoWhenExit();
    }

    /// <summary>
    /// Every main-loop switch made through this method sets Time.timeScale to 1.4 first. Panels
    /// opened with ActiveObj, such as the smithy, leave the scale untouched.
    /// </summary>
    void SetLegendMainLoop(LIBObj obj)
    {
        Time.timeScale = 1.4f;
        SetMainLoop(obj);
    }


    public delegate bool CoroutineCondition();

    /// <summary>
    /// The condition is checked before the first yield, so an already-true condition runs the
    /// action in the same frame. Otherwise it is polled once per frame, and the action runs exactly
    /// once.
    /// </summary>
    public IEnumerator DoWaitForCondition(CoroutineCondition condition, UnityEngine.Events.UnityAction dodo)
    {
        while (!condition.Invoke())
        {
            yield return 0;
        }
        dodo.Invoke();
    }

    /// <summary>
    /// The action runs on the first frame where elapsed time is strictly greater than delay. For
    /// example, startTime 10 and delay 2 fire once Time.time passes 12. The coroutine runs on this
    /// object.
    /// </summary>
    public void DoWaitForTime(float startTime, float delay, UnityEngine.Events.UnityAction dodo)
    {
        StartCoroutine(DoWaitForCondition(
            delegate() { return Time.time - startTime > delay; },
            delegate() { dodo.Invoke(); }));
    }

    /// <summary>
    /// Runs dodo once per frame while the condition is false and stops as soon as it is true, with
    /// no final action. dodo may be null, and then it only waits.
    /// </summary>
    public IEnumerator DoUntilCondition(CoroutineCondition condition, UnityEngine.Events.UnityAction dodo)
    {
        while (true)
        {
            if (condition.Invoke())
            {
                break;
            }
            if (dodo != null)
                dodo.Invoke();
            yield return 0;
        }
        
    }
}
