/*
 * Drives the choose-army formation screen on top of UIFormationNewController and receives the
 * UIChooseArmy buttons' callbacks. Escape, battle and formation switching all send a formation
 * save. OnMsg_SaveFormation is registered for response 1011 in OnCreate and cancelled in
 * OnDestroy, and it uses the flags set beforehand to pick what follows: close and raise escEvent,
 * forward a battle request through sendBattleRequestHandle, or step to the neighbouring formation.
 * Six-man battles skip the save and start the battle directly. Focus changes and Finish play the
 * back panel's open and close animations.
 */
using Libra.Unity;
using Libra.Unity.UI;
using Libra.Unity.GameLogic;
using g.save.move;
using g.net.protocol;
using legend.service;
using g.net;
using UnityEngine;
using g.gameData;
using legend.data;
using legend.battle.logic;
using legend.ui.command.view;
using g.formationMode;
using g.level;
using g.save;

public class UIChooseArmyController : UIFormationNewController, UIChooseArmy.IForamtionBack
{
    public int nowLevelID = 0;
    public delegate void NoParamVoider();
    public NoParamVoider escEvent;

    public delegate void OnSendBattleRequest(int levelID, sbyte[] friendID, int friendPostion);
    public OnSendBattleRequest sendBattleRequestHandle;

    private UIChooseArmy mUIFormationBack;

    public sbyte[] friendID;
    private bool isNeedBattle;
    private bool direction;
    private bool isNeedEsc;
    public int nowDifficulty = 1;
    /// <summary>
    /// Index into GameData's SixManList chosen for this screen; a negative value means no six-man
    /// character.
    /// </summary>
    public int sixManListIndex = -1;

    protected override void OnCreate()
    {
        // Chosen before base.OnCreate, so sixManCharacter is already in place when the base setup
        // runs.
        if(sixManListIndex>=0){
            sixManCharacter=GameData.GetInstance().SixManList[sixManListIndex];
        }else{
            sixManCharacter=null;
        }
        
        
        base.OnCreate();
        isNeedBattle = false;
        isNeedEsc = false;
        NetworkManager.GetHandler().RegisterResponseReceiver(1011, OnMsg_SaveFormation);
        // The level is read from BattleOriginalInfo at creation, and both battle paths later use
        // this value.
        nowLevelID = BattleOriginalInfo.GetInstance().LevelID;

        // The back panel is created under UIScript's transform and given this controller, so its
        // buttons call ClickEsc and ClickBttle here.
        mUIFormationBack = UIRootScript.AddPrefabComponentTo("UI/Formation/UIChooseArmy", UIScript.transform).GetComponent<UIChooseArmy>();
        mUIFormationBack.GetComponent<Animator>().Play("ClosedToOpen");
        mUIFormationBack.SetController(this);


    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        NetworkManager.GetHandler().CancelResponseReceiver(1011, OnMsg_SaveFormation);
    }

    protected override void OnGetFocus()
    {
        base.OnGetFocus();
        mUIFormationBack.GetComponent<Animator>().Play("ClosedToOpen");
    }

    protected override void OnLoseFocus()
    {
        base.OnLoseFocus();
        mUIFormationBack.GetComponent<Animator>().Play("OpenToClosed");
    }

    protected override void Finish()
    {
        // The close animation starts before base.Finish runs.
        mUIFormationBack.GetComponent<Animator>().Play("OpenToClosed");
        base.Finish();
    }

    public void ClickEsc()
    {
        // The flag makes the save response close the screen instead of switching formation.
        isNeedEsc = true;
        ClickSaveFormation();
    }

    private void ProcessFriendID()
    {
        friendID = base.ProcessFriendID();
    }
    
    public void ClickBttle()
    {
        // Rebuilds the temporary formation list from the two original lists, non-const entries
        // first, before any check can return.
        GameData.GetInstance().tempInFormationChars.Clear();
        for (int i=0;i<GameData.GetInstance().originalInFormationChar.Count;i++ )
        { 
            GameData.GetInstance().tempInFormationChars.Add(GameData.GetInstance().originalInFormationChar[i]);       
        }
        for (int i = 0; i < GameData.GetInstance().originalInFormationCharConst.Count; i++)
        {
            GameData.GetInstance().tempInFormationChars.Add(GameData.GetInstance().originalInFormationCharConst[i]);
        }

        // Counts nonzero ids among the first six army slots; zero means an empty team, and nothing
        // is sent.
        if (CheckIsNoCharacter() <= 0)
        {
            Debug.Log("战斗人数不能为0");
            return;
        }
      
		if (!GridChecker.CheckGridNum()) 
		{
			Debug.LogError("格子不够！");
			return;
		}

		// Six-man battle types start right away without saving the formation or setting the battle
		// flag; a sixManIndex of -1 clears the stored six-man data.
		if(BattleOriginalInfo.GetInstance().BattleType==BaseLevelBattle.BattleType.SixManBattle ||BattleOriginalInfo.GetInstance().BattleType==BaseLevelBattle.BattleType.SixManBattle_Boss){
			if(sixManIndex!=-1){
                BattleOriginalInfo.GetInstance().SixManIndex=sixManIndex;
                BattleOriginalInfo.GetInstance().SixManCharacter=sixManCharacter;
			}else{
                BattleOriginalInfo.GetInstance().SixManIndex=-1;
                BattleOriginalInfo.GetInstance().SixManCharacter=null;
			}
			
			GoBattleHelper.GoMainBattleDirectly(nowLevelID, BattleOriginalInfo.GetInstance().BattleType);
			return;
		}
        // Other battle types store the battle info and friend ids first, then wait for the save
        // response to send the battle request.
        SaveToBattleOriginalInfo();
        ProcessFriendID();
        isNeedBattle = true;
        ClickSaveFormation();
    }

    public void CloseExistedUIFormation()
    {
        if (GameObject.Find("UIFormation(Clone)") != null)//如果在选阵面前自动编队面板，要把自动编队面板切掉
        {
            LegendRoot.GetInstance().CancelTopUI();
        }
    }

    private int CheckIsNoCharacter()
    {
        int i = 0;     
        // Only slots 0 to 5 are read, so armyIDArray needs at least six entries.
        for (int it=0;it<6;it++ )
        {
            if(armyIDArray[it]!=0)
            {
                i++;
            }        	
        }
        return i;
    }

    private void OnMsg_SaveFormation(LResponse response)
    {
        // Escape takes precedence over a pending battle when both flags are set.
        if (isNeedEsc)
        {
            Finish();
            if (escEvent != null)
            {
                escEvent();
            }
            return;
        }

        if (isNeedBattle)
        {
            if (sendBattleRequestHandle != null)
            {
                // sixManIndex is passed as the friend position argument.
                sendBattleRequestHandle(nowLevelID,friendID , sixManIndex);
            }
        }
        else
        {
            // While characters are still loading, the response is ignored and the formation index
            // stays as it was.
            if (m_FormationScript.isCharLoading)
            {
                return;
            }

            if (!direction)
            {
                --DefaultArmy;
            }
            else
            {
                ++DefaultArmy;
            }

            // Wraps the index into 0 to formationNum-1; e.g. with 5 formations, stepping back from
            // 0 gives -1 and then 4, and stepping forward from 4 gives 5 and then 0.
            if (DefaultArmy < 0)
            {
                DefaultArmy += formationNum;
            }

            DefaultArmy = DefaultArmy % formationNum;
            // The new index is saved under the key NowIndexOFFormation before the screen is
            // updated.
            SaveDataByKeyValue.SetStringWithPid("NowIndexOFFormation", DefaultArmy.ToString());

            SetNowShowFormation();
            Debug.Log("阵容Index:" + DefaultArmy);
     
            UIScript.ModifyItem(DefaultArmy);
        }
    }

    public override void OnSwitchFormation(bool direction)
    {
        // Records the direction for the save response, which makes the actual index change once
        // the save comes back.
        this.direction = direction;
        ClickSaveFormation();
    }
}
