/*
 * Drives the game client through the level, formation, battle, daily-level, chapter-map, sweep and
 * challenge-arena screens, one flow per test, with the server side held in m_Game. The constructor
 * hooks the server's new-player event before Enter signs in, so each player the server creates
 * starts with the same two heroes, coins and sign-in record. Enter restarts the client and lands
 * it in the city. OpenFormation and ClickBattle then lead into a fight, and each test checks what
 * the UI shows and what the client or server data holds afterwards.
 */
using System;
using com.tellaren.legend.net.protocol;
using GameServer;
using Libra.Unity;
using UnityEngine;
using Xunit;

[Collection("Network")]
public class LevelTests : TestGame
{
	/// <summary>
	/// A fresh id per instance, so each test signs in as a new player rather than one left over
	/// from an earlier test.
	/// </summary>
	private readonly string m_Uid = "level-" + Guid.NewGuid();

	public LevelTests()
	{
		// This must be attached before Enter so the player signed in gets these values. Hero id 1
		// is of type 1 (shown as the Knight) and id 2 is of type 2 (the Mage), both at level 10.
		// The 100 gold is the base of the 220 checked after a win worth 120.
		m_Game.onNewPlayer += player =>
		{
			player.character.Add(Character(1, 1, 10));
			player.character.Add(Character(2, 2, 10));
			player.goldCoin = 100;
			player.gameCoin = 100;
			// The sign-in record is set to one day with the current time, so today counts as
			// already signed.
			PSign signedToday = TownHandlers.SignOf(player);
			signedToday.days = 1;
			signedToday.lastTime = DateTime.UtcNow;
		};
		// Set before any battle starts; the battle tests wait at most 20 seconds for the
		// settlement screen.
		SceneManager3D.turnTime = 0.1f;
		Enter();
		// Marks the stored battle record at the current index as over, so a test starts with no
		// battle counted as started; the battle tests then watch IsBattleStart turn true and back
		// to false.
		BattleReconnecter.BattleOverRecord(BattleReconnecter.GetRepIndex());
	}

	/// <summary>
	/// The game starts, the player's data comes and it goes to the town.
	/// </summary>
	private void Enter()
	{
		// Enter is also called after a dropped connection, so it restarts first and then signs in
		// again under the same m_Uid before waiting up to 5 seconds for the city scene.
		Restart();
		StartGame(false);
		SignIn(m_Uid);
		LegendRoot.GetInstance().GotoCity();
		Assert.True(Host.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == ConstantData.LEVEL_CITY, 5f));
	}

	/// <summary>
	/// Builds a hero record at the given level with 0 exp and both skills at level 1; the companion
	/// test checks that this 0 exp stays unchanged.
	/// </summary>
	private static PCharacter Character(int id, int characterId, int lv)
	{
		PCharacter c = new PCharacter();
		c.id = id;
		c.characterId = characterId;
		c.lv = lv;
		c.exp = 0;
		c.skill1Lv = 1;
		c.skill2Lv = 1;
		return c;
	}

	/// <summary>
	/// The battle button takes taps 500 ms (real time) apart.
	/// </summary>
	private static void ClickBattle()
	{
		// 600 ms of real sleep clears the 500 ms gap with room to spare; advancing game time would
		// not count toward it.
		System.Threading.Thread.Sleep(600);
		ClickAndSettle("UIChooseArmy/battleBtn");
	}

	/// <summary>
	/// From the level to the formation (no companion), the knight placed.
	/// </summary>
	private static void OpenFormation()
	{
		// The battle type is set before GotoSixMan opens level 1. On the formation screen Item0 is
		// the Knight and Item1 the Mage from the new-player setup.
		BattleOriginalInfo.GetInstance().BattleType = ConstantData.BT_PlotlineBattle;
		GoIntoBattle.GetInstace().GotoSixMan(1, 0);
		Assert.True(Host.RunUntil(() => Shows("UISixMan/skipBtn"), 5f), Host.ListUI());
		ClickAndSettle("UISixMan/skipBtn");
		Assert.True(Shows("UIFormationNew/m_Characters/Item0 [tap]"), Host.ListUI());
		Assert.True(Shows("UIFormationNew/m_Characters/Item1/Name \"Mage Lv10\""), Host.ListUI());
	}

	[Fact]
	public void FormationRefusesAnEmptySquadAndSavesAPlacedOne()
	{
		OpenFormation();
		ClickBattle();
		// Pressing battle with nothing placed starts nothing, so the energy stays at its starting
		// 51.
		Assert.Equal(51, EnergyManager.GetEnergy());
		ClickAndSettle("UIFormationNew/m_Characters/Item0");
		Assert.True(Shows("UIFormationNew/m_Places/Item0/Name \"Knight Lv10\""), Host.ListUI());
		// Tapping a placed hero takes it off again, and the Mage then fills the freed first place.
		ClickAndSettle("UIFormationNew/m_Places/Item0");
		ClickAndSettle("UIFormationNew/m_Characters/Item1");
		ClickAndSettle("UIChooseArmy/escBtn");
		Assert.True(Host.RunUntil(() => !Shows("UIFormationNew"), 5f), Host.ListUI());
		// Formation 0 is saved as hero ids by place: the Mage (id 2) in the first of six places
		// and 0 in each empty one, giving {2,0,0,0,0,0}.
		Assert.Equal(new[] { 2, 0, 0, 0, 0, 0 }, GameData.GetInstance().GetFormation(0).positions);
	}

	[Fact]
	public void CompanionFightsBesideTheSquadAndOnlyTheSquadGains()
	{
		// A second player on the server supplies the companion. Its first hero is raised to level
		// 20 so that its entry can be told apart from the player's own level 10 Knight.
		PPlayer ally = m_Game.Join("ally-" + Guid.NewGuid());
		ally.name = "Ally";
		ally.character[0].lv = 20;
		BattleOriginalInfo.GetInstance().BattleType = ConstantData.BT_PlotlineBattle;
		GoIntoBattle.GetInstace().GotoSixMan(1, 0);
		Assert.True(Host.RunUntil(() => Shows("UISixMan/m_Layout/Item0/m_Name \"Knight Lv20\""), 5f), Host.ListUI());
		// Choosing the ally on the six-man screen puts its hero in the first place, labelled with
		// the ally's name.
		ClickAndSettle("UISixMan/m_Layout/Item0");
		Assert.True(Shows("UIFormationNew/m_Places/Item0/Name \"Knight Lv20 (Ally)\""), Host.ListUI());
		ClickAndSettle("UIFormationNew/m_Characters/Item1");
		ClickBattle();
		Assert.True(Host.RunUntil(() => Shows("UISettlement/m_Result \"胜利\""), 20f), Host.ListUI());
		// No experience line for the level 20 companion may appear on the settlement screen.
		Assert.False(Shows("Lv20 EXP"), Host.ListUI());
		// The player's own Knight (id 1) was never placed; only the Mage fought beside the
		// companion, so the Knight must keep level 10 and 0 exp.
		PCharacter knight = GameData.GetInstance().Player.character.Find(c => c.id == 1);
		Assert.Equal(10, knight.lv);
		Assert.Equal(0, knight.exp);
	}

	[Fact]
	public void BattleFromALevelIsFoughtSettledByTheServerAndReturns()
	{
		OpenFormation();
		ClickAndSettle("UIFormationNew/m_Characters/Item0");
		ClickBattle();
		// Pos6 on the battle HUD is waited for as the sign that the HUD has built its places.
		Assert.True(Host.RunUntil(() => Shows("HUDBattle/Pos6"), 5f), Host.ListUI());
		// Starting the level costs its 6 energy: 51 - 6 = 45. The chapter map test lists the same
		// 6 for level 1.
		Assert.Equal(51 - 6, EnergyManager.GetEnergy());
		Assert.True(Shows("HUDBattle/Pos0 \"Knight HP"), Host.ListUI());
		Assert.True(Host.RunUntil(() => Shows("UISettlement/m_Result \"胜利\""), 20f), Host.ListUI());
		// The server settles the win: 120 gold is shown here, and back on the map the player's 100
		// has become 220, with one item 15001 dropped.
		Assert.True(Shows("Gold +120"), Host.ListUI());
		ClickAndSettle("UISettlement/backBtn");
		Assert.True(Host.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == ConstantData.LEVEL_MAP, 5f));
		Assert.Equal(220, GameData.GetInstance().Player.goldCoin);
		Assert.Equal(1, GameData.GetInstance().GetItemNum(15001, GameData.GetInstance().Player.items));
		Assert.False(BattleReconnecter.IsBattleStart());
	}

	[Fact]
	public void BattleLeftBeforeItsEndIsFoughtAgainWhenTheServerStillHoldsIt()
	{
		OpenFormation();
		ClickAndSettle("UIFormationNew/m_Characters/Item0");
		ClickBattle();
		Assert.True(Host.RunUntil(() => Shows("HUDBattle/Pos6"), 5f), Host.ListUI());
		// The battle record is marked as started once the battle HUD is up, and closing the
		// connection now leaves the battle unfinished.
		Assert.True(BattleReconnecter.IsBattleStart());
		NetworkManager.GetHandler().CloseConection();
		Enter();

		CheckBattleValidResponse check = null;
		// Responses with code 1084 land in check. The receiver stays registered, so resetting
		// check to null later reuses it for the second query.
		NetworkManager.GetHandler().RegisterResponseReceiver(1084, r => check = (CheckBattleValidResponse)r);
		NetworkManager.GetHandler().SendRequest(new CheckBattleValidRequest(BattleReconnecter.GetBattleID()));
		Assert.True(Host.RunUntil(() => check != null, 5f));
		// The server still holds the unfinished battle, so it may be fought again.
		Assert.True(check.isValid);
		// Copying the stored record into BattleOriginalInfo marks the battle as a replay (IsRep),
		// which GotoBattle then runs to its result.
		BattleReconnecter.SetDataToBattleOriginalInfo(BattleReconnecter.GetRepIndex());
		Assert.True(BattleOriginalInfo.GetInstance().IsRep);
		LegendRoot.GetInstance().GotoBattle();
		Assert.True(Host.RunUntil(() => Shows("/m_Result \"胜利\""), 20f), Host.ListUI());
		Assert.False(BattleReconnecter.IsBattleStart());

		check = null;
		NetworkManager.GetHandler().SendRequest(new CheckBattleValidRequest(BattleOriginalInfo.GetInstance().BattleID));
		Assert.True(Host.RunUntil(() => check != null, 5f));
		// Once the replay is settled the server no longer holds the battle, so the same query now
		// reports it invalid.
		Assert.False(check.isValid);
	}

	[Fact]
	public void DailyLevelsShowTodaysGroupFirstAndGateByLevelEnergyAndAttempts()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicUIActivity());
		ClickAndSettle("UIActivity/m_BtnDailyLevel");
		ClickAndSettle("UIHelpWithImage/CloseBtn");
		// Maps DayOfWeek (Sunday is 0) to a group id with Monday first. Monday 1 gives (1+6)%7+101
		// = 101, and Sunday 0 gives 6+101 = 107. Then today - 100 is the 1 to 7 number in the
		// group's name key.
		int today = ((int)TimeUtil.GetNetworkTime().DayOfWeek + 6) % 7 + 101;
		string group = "UIDailyLevel/scrollRect/Viewport/content/DailyGroupItem(Clone)";
		// The first group item is today's group with 3 attempts left; the next item, another day's
		// group, shows 0.
		Assert.True(Shows(group + "/groupNames \"" + LocalizationManager.GetInstance().GetString("${DAILY_GROUP_" + (today - 100) + "}") + "\""), Host.ListUI());
		Assert.True(Shows(group + "/groupSurplus \"3\""), Host.ListUI());
		Assert.True(Shows(group + "[1]/groupSurplus \"0\""), Host.ListUI());

		ClickAndSettle(group);
		Host.Run(1f);
		Assert.Empty(Host.errors);
		// The second level carries a level lock, so tapping it opens no six-man screen.
		Assert.True(Shows("DailyLevelItem(Clone)[1]/Lock/Text \"等级30开放\""), Host.ListUI());
		ClickAndSettle("DailyLevelItem(Clone)[1]");
		Assert.False(Shows("UISixMan"));
		// With only 5 energy the first level is refused with a dialog; putting back 51 lets it
		// open.
		GameData.GetInstance().Player.playerFight.energy = 5;
		ClickAndSettle("DailyLevelItem(Clone)");
		Assert.True(Shows("UIDialog/Message \"体力不足\""), Host.ListUI());
		ClickAndSettle("UIDialog/PositiveBtn");
		GameData.GetInstance().Player.playerFight.energy = 51;
		ClickAndSettle("DailyLevelItem(Clone)");
		Assert.True(Host.RunUntil(() => Shows("UISixMan/skipBtn"), 5f), Host.ListUI());
		ClickAndSettle("UISixMan/backBtn");

		// Buying an attempt at the price of 40 named in the dialog leaves 60 gems and sets today's
		// buycount to 1. The attempts left rise from 3 to 4.
		ClickAndSettle(group + "/addTimesBtn");
		Assert.True(Shows("UIRefreshArenaRivalDialog/m_TxtMsg \"是否花费40钻石购买一次次数？\""), Host.ListUI());
		ClickAndSettle("UIRefreshArenaRivalDialog/m_BtnPositive");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().gem == 60, 5f));
		Assert.Equal(1, GameData.GetInstance().GetLevelByGroupID(today).buycount);
		Assert.True(Shows(group + "/groupSurplus \"4\""), Host.ListUI());

		ClickAndSettle("DailyLevelItem(Clone)");
		Assert.True(Host.RunUntil(() => Shows("UISixMan/skipBtn"), 5f), Host.ListUI());
		ClickAndSettle("UISixMan/skipBtn");
		ClickAndSettle("UIFormationNew/m_Characters/Item0");
		// Only the server's players drop to 5 energy while the client still holds 51, so the
		// refusal dialog that follows comes from the server side.
		m_Game.ForEachPlayer(p => p.playerFight.energy = 5);
		ClickBattle();
		Assert.True(Host.RunUntil(() => Shows("UIDialog/Message \"体力不足\""), 5f), Host.ListUI());
		ClickAndSettle("UIDialog/PositiveBtn");
		m_Game.ForEachPlayer(p => p.playerFight.energy = 40);
		ClickBattle();
		Assert.True(Host.RunUntil(() => Shows("HUDBattle/Pos6"), 5f), Host.ListUI());
		// With 40 on the server the battle starts and the client shows 30, so a daily level costs
		// 10.
		Assert.Equal(30, EnergyManager.GetEnergy());
	}

	[Fact]
	public void ChapterMapOpensTheChaptersAndLevelsThePlayerHasReached()
	{
		// The saved chapter value is set to 1 before the map opens. The first opening then shows
		// chapter 1's button and no chapter 2 button.
		g.save.SaveDataByKeyValue.SetStringWithPid("ChapterID_MaxPopedNewUnLock", "1");
		LegendRoot.GetInstance().GotoMap(true);
		Assert.True(Host.RunUntil(() => Shows("LevelPos/chapter_1_0 [button]"), 5f), Host.ListUI());
		Assert.False(Shows("chapter_2_1 [button]"));
		ClickAndSettle("chapter_1_0");
		Assert.True(Shows("m_Levels/Item0/Name \"初入森林\""), Host.ListUI());
		// Level 2 stays closed until level 1 is cleared. It is labelled as not open, and tapping
		// it shows no battle button.
		Assert.True(Shows("m_Levels/Item1/Name \"林间小路 (未开放)\""), Host.ListUI());
		ClickAndSettle("m_Levels/Item1");
		Assert.False(Shows("m_BtnBattle"));
		ClickAndSettle("m_Levels/Item0");
		// Level 1's details give an energy cost of 6 and gold of 120, the same values charged and
		// paid in the battle and sweep tests.
		Assert.True(Shows("UIMap/m_DetailInfo \"体力6 经验10 金币120 掉落：经验药水\""), Host.ListUI());
		ClickAndSettle("UIMap/m_BtnBattle");
		Assert.True(Host.RunUntil(() => Shows("UISixMan/skipBtn"), 5f), Host.ListUI());
		Assert.Equal(1, BattleOriginalInfo.GetInstance().LevelID);

		// A level record with groupId 1 marks level 1 cleared on the client, and reopening the map
		// shows level 2 without its not-open label.
		PLevel cleared = new PLevel();
		cleared.groupId = 1;
		GameData.GetInstance().Player.levels.Add(cleared);
		LegendRoot.GetInstance().GotoMap(true);
		Assert.True(Host.RunUntil(() => Shows("LevelPos/chapter_1_0 [button]"), 5f), Host.ListUI());
		ClickAndSettle("chapter_1_0");
		Assert.True(Shows("m_Levels/Item1/Name \"林间小路\""), Host.ListUI());

		// Clearing group 4 with bounus 7 raises two unlock dialogs, one after the other. Each is
		// closed in turn before the map shows the second chapter's first level and button.
		PLevel last = new PLevel();
		last.groupId = 4;
		last.bounus = 7;
		GameData.GetInstance().Player.levels.Add(last);
		LegendRoot.GetInstance().GotoMap(true);
		Assert.True(Host.RunUntil(() => Shows("UnlockNewLevelDialog/m_Message \"困难关卡开放：第一章 森林\""), 5f), Host.ListUI());
		ClickAndSettle("UnlockNewLevelDialog/m_BtnClose");
		Assert.True(Host.RunUntil(() => Shows("UnlockNewLevelDialog/m_Message \"新章节开放：第二章 山谷\""), 5f), Host.ListUI());
		ClickAndSettle("UnlockNewLevelDialog/m_BtnClose");
		Assert.True(Host.RunUntil(() => Shows("m_Levels/Item0/Name \"山谷入口\""), 5f), Host.ListUI());
		Assert.True(Shows("LevelPos/chapter_2_1 [button]"), Host.ListUI());
	}

	[Fact]
	public void SweepOfAClearedLevelSpendsItsEnergyAndGivesItsGains()
	{
		// Both the server's player and the client's copy get the cleared record, so the two sides
		// agree that level 1 is cleared.
		foreach (PPlayer player in new[] { m_Game.GetPlayer(m_Uid), GameData.GetInstance().Player })
		{
			PLevel cleared = new PLevel();
			cleared.groupId = 1;
			player.levels.Add(cleared);
		}
		g.save.SaveDataByKeyValue.SetStringWithPid("ChapterID_MaxPopedNewUnLock", "1");
		LegendRoot.GetInstance().GotoMap(true);
		Assert.True(Host.RunUntil(() => Shows("LevelPos/chapter_1_0 [button]"), 5f), Host.ListUI());
		ClickAndSettle("chapter_1_0");
		ClickAndSettle("m_Levels/Item0");
		ClickAndSettle("UIMap/m_BtnSweep");
		Assert.Empty(Host.errors);
		Assert.True(Shows("MapSweep/multipleText \"扫荡3次\""), Host.ListUI());
		ClickAndSettle("MapSweep/sweepBtn");
		Assert.True(Host.RunUntil(() => Shows("\"扫荡完成：经验+10 金币+120\""), 5f), Host.ListUI());
		// One sweep costs the level's 6 energy (51 - 6 = 45), pays 120 gold (100 + 120 = 220) and
		// counts one quick victory for level 1.
		Assert.Equal(51 - 6, EnergyManager.GetEnergy());
		Assert.Equal(220, GameData.GetInstance().Player.goldCoin);
		Assert.Equal(1, GameData.GetInstance().GetAlreadyQuickVictoryTimes(1));
	}

	[Fact]
	public void ChallengeArenaFormationTakesOnlyHeroesOverTheBattlePointLimit()
	{
		// The Knight (character[0]) drops to level 1, below the 350 limit given in the condition
		// text, while the Mage is still accepted.
		GameData.GetInstance().Player.character[0].lv = 1;
		LegendRoot.GetInstance().ActiveObj(new LogicChallengeArena());
		// One step lets the screen build before its errors and texts are checked.
		Host.Step();
		Assert.Empty(Host.errors);
		Assert.True(Shows("UIChallengeArenaSetFormation/m_TxtCondition \"战斗力350以上的角色才能上阵\""), Host.ListUI());
		Assert.True(Shows("m_CharacterLayout/Item1/Name \"Knight\""), Host.ListUI());
		ClickAndSettle("UIChallengeArenaSetFormation/m_CharacterLayout/Item1");
		// Tapping the too-weak Knight leaves the first slot empty.
		Assert.False(Shows("m_Formation/Slot0/"), Host.ListUI());
		ClickAndSettle("UIChallengeArenaSetFormation/m_CharacterLayout/Item0");
		Assert.True(Shows("m_Formation/Slot0/Name \"Mage\""), Host.ListUI());
		// Tapping a filled slot empties it; the Mage is placed again before the formation is
		// saved.
		ClickAndSettle("UIChallengeArenaSetFormation/m_Formation/Slot0");
		Assert.False(Shows("m_Formation/Slot0/"), Host.ListUI());
		ClickAndSettle("UIChallengeArenaSetFormation/m_CharacterLayout/Item0");
		ClickAndSettle("UIChallengeArenaSetFormation/m_BtnSetFormation");
		Assert.True(Host.RunUntil(() => !Shows("UIChallengeArenaSetFormation"), 5f), Host.ListUI());
		Assert.Empty(Host.errors);
	}
}
