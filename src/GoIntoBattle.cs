/*
 * Handles the steps before a level's battle starts, using one shared instance. GotoSixMan records
 * the level and difficulty and checks energy against the cost table for BattleOriginalInfo's
 * battle type. It then either warns the player or stores the level and opens the six-man list
 * screen, with this object as the list's handler. Choosing a list entry opens the formation
 * screen, whose send action comes back to OnSendBattleRequest. Separate sweep helpers work out a
 * sweep limit and send quick-clear requests.
 */
using legend.battle.logic;
using Libra.Unity;
using UnityEngine;

public class GoIntoBattle : UISixManListController.ISixManListHandler
{
	private static GoIntoBattle instance;
	
	public static GoIntoBattle GetInstace()
	{
		if (instance == null)
		{
			instance = new GoIntoBattle();
		}
		return instance;
	}
	
	/// <summary>
	/// Set by each GotoSixMan call and read by IsEnoughEnergy, so they must be set before it runs.
	/// The difficulty is always used plus one, so the default of 1 reaches the tables as 2.
	/// </summary>
	private int nowLevelID;
	private int nowDifficulty = 1;
	
	private UISixManListController mSixManListController;
	
	public void GotoSixMan(int levelId, int difficulty = 1)
	{
		nowLevelID = levelId;
		nowDifficulty = difficulty;
		// When energy is short, only the warning appears: BattleOriginalInfo is left untouched and
		// no screen opens.
		if (!IsEnoughEnergy())
		{
			LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_7}"));
		}
		else
		{
		
			BattleOriginalInfo.GetInstance().LevelID = nowLevelID;
			Debug.Log("NowLevelID:" + nowLevelID);
			// The same plus-one shift as in IsEnoughEnergy, so the cost check and the battle use
			// the same level table row.
			BattleOriginalInfo.GetInstance().Diffculty = nowDifficulty + 1;
			// The controller is kept so that OnCloseSixManList cancels this same object.
			mSixManListController = new UISixManListController(this);
			LegendRoot.GetInstance().ActiveObj(mSixManListController);
		}
	}
	
	/// <summary>
	/// Each battle type reads its cost from a different table, and plotline types also key on
	/// difficulty plus one. An unlisted battle type leaves cost at 0. Energy equal to the cost is
	/// enough, e.g. 6 energy with cost 6 returns true.
	/// </summary>
	private bool IsEnoughEnergy()
	{
		Debug.LogError("nowLevelID:" + nowLevelID + " diff:" + (nowDifficulty + 1));
		int cost = 0;
		switch (BattleOriginalInfo.GetInstance().BattleType)
		{
			case ConstantData.BT_PlotlineBattle:
			case ConstantData.BT_PlotlineBattleFromSmithy:
				cost = LevelReader.GetInstance().GetTable(nowLevelID, (nowDifficulty + 1)).cost;
			break;
			case ConstantData.BT_DailyBattle:
				cost = LevelDailyReader.GetInstance().GetTable(nowLevelID).cost;
			break;
			case ConstantData.BT_PropBattle:
				cost = LevelPropReader.GetInstance().GetTable(nowLevelID).cost;
			break;
			case ConstantData.BT_ActivityBattle:
				cost = LevelActivityReader.GetInstance().GetTable(nowLevelID).cost;
			break;
		}
		if (EnergyManager.GetEnergy() >= cost)
		{
			return true;
		}
		return false;
	}
	public void SendQuickClearRequest(int levelID,int times)
	{
		NetworkManager.GetHandler().SendRequest(new QuickClearRequest(levelID, times));
	}
	/// <summary>
	/// The result is the smallest of four limits: sweeps affordable with energy, sweeps affordable
	/// with the consumed item, the daily quick-clear limit minus sweeps already done, and 10. The
	/// level row is always read at difficulty 1.
	/// </summary>
	public int GetMaxSweepTimes(int levelId)
	{
		g.txt.TXTFactory.TXTlevel xmlLevel  =  LevelReader.GetInstance().GetTable(levelId, 1);
		string consumpt = xmlLevel.quick_clear_consume;
		string[] consumList = consumpt.Split(new char[]{':'});
		int XmlItemTemplateId = 1;
		int XmlConsumNum = 1;
		int PackageNum = 1;
		
		// An empty or "0" entry needs no item: 100 held at 1 per sweep gives an item limit of 100,
		// so the other limits decide. Otherwise the entry is read as itemTemplateId:countPerSweep.
		if(consumpt.Equals(string.Empty) || consumpt.Equals("0"))
		{
			PackageNum = 100;
		}
		else
		{
			XmlItemTemplateId = int.Parse(consumList[0]);
			XmlConsumNum = int.Parse(consumList[1]);
			PackageNum = GameData.GetInstance().GetItemTotalByTemplateId(XmlItemTemplateId);
		}
		
		int XmlPowerConsum = xmlLevel.cost;
		int playerPower = EnergyManager.GetEnergy() / XmlPowerConsum;
		Debug.LogError("当前体力最多次数："+playerPower);
		int playerScrollFirstBlood = PackageNum / XmlConsumNum;
		Debug.LogError("扫荡券最多次数："+playerScrollFirstBlood);
		int playerInSweepTimes = xmlLevel.quick_clear_times_per_day - GameData.GetInstance().GetAlreadyQuickVictoryTimes(levelId);
		Debug.LogError("该关卡扫荡剩余次数："+playerInSweepTimes);
		// Example: entry "5:2" with 7 of item 5 gives 3; 50 energy at cost 6 gives 8; a daily
		// limit of 5 with 1 used gives 4. min(3, 8) is 3, min(3, 4) keeps 3, and the cap of 10
		// leaves 3.
		int sweepMaxTimes = (playerPower >= playerScrollFirstBlood) ? playerScrollFirstBlood : playerPower;
		sweepMaxTimes = (sweepMaxTimes >= playerInSweepTimes) ? playerInSweepTimes : sweepMaxTimes;
		sweepMaxTimes = (sweepMaxTimes >= 10 ) ? 10 : sweepMaxTimes;
		Debug.LogError("最终能扫荡最大次数："+sweepMaxTimes);
		return sweepMaxTimes;
	}
	//返回选择六阵容界面
	public void OnCloseSixManList()
	{
		LegendRoot.GetInstance().CancelObj(mSixManListController);
	}
	
	
	//打开选择阵容界面
	public void OnGotoChooseArmy(int listIndex)
	{
		ShowChooseArmyUI(listIndex);
	}
	
	public void ShowChooseArmyUI(int listIndex)
	{
		LogicFormationCompiled lc =  new LogicFormationCompiled(false);
		lc.sixManListIndex =listIndex;
		lc.sendBattleRequestHandle =  new LogicFormationCompiled.OnSendBattleRequest(OnSendBattleRequest);
		LegendRoot.GetInstance().ActiveObj(lc);
	}
	/// <summary>
	/// Every request carries BattleOriginalInfo's attacker formation, and an unlisted battle type
	/// sends nothing.
	/// </summary>
	public void OnSendBattleRequest(int levelID, sbyte[] friendID, int friendPostion)
	{
		switch (BattleOriginalInfo.GetInstance().BattleType)
		{
			case ConstantData.BT_PlotlineBattle:
			case ConstantData.BT_PlotlineBattleFromSmithy:
				NetworkManager.GetHandler().SendRequest(
					new StartBattleRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
				break;
			case ConstantData.BT_DailyBattle:
				NetworkManager.GetHandler().SendRequest(
					new StartDailyLevelRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
				break;
			case ConstantData.BT_PropBattle:
				NetworkManager.GetHandler().SendRequest(
					new StartPropLevelRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
				break;
			case ConstantData.BT_ActivityBattle:
				NetworkManager.GetHandler().SendRequest(
					new StartActivityLevelRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
				break;
		}
	}
}
