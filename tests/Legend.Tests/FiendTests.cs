/*
 * Covers the fiend domain, its shop and the raid bosses, each against a local server. The test
 * changes the server's players and raid state directly through m_Game and RaidHandlers. Battles
 * are not played from the formation UI. Instead, the test puts the prepared squad into
 * BattleOriginalInfo and calls the formation's send handler itself. It then waits for server
 * results to reach GameData and the settlement screen.
 */
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using GameServer;
using Libra.Unity;
using UnityEngine;
using Xunit;

[Collection("Network")]
public class FiendTests : TestGame
{
	public FiendTests()
	{
		StartGame(false);
		SignIn("fiend-1");
	}

	private RaidHandlers Raids
	{
		get { return RaidHandlers.Of(m_Game); }
	}

	/// <summary>
	/// The player's mage, placed first in the formation a battle starts on.
	/// </summary>
	private FormationList Squad()
	{
		// The hero is added to every player on the server, so callers must load player data
		// afterwards for the client to see it; position 0 refers to it by its record id 1.
		m_Game.ForEachPlayer(p => p.character.Add(new PCharacter { id = 1, characterId = 2, lv = 1, skill1Lv = 1, skill2Lv = 1 }));
		FormationList squad = new FormationList();
		squad.positions[0] = 1;
		return squad;
	}

	[Fact]
	public void FiendDomainShowsTheFiendAndStartsItsBattleThroughTheFormation()
	{
		FormationList squad = Squad();
		LoadPlayer();
		LegendRoot.GetInstance().ActiveObj(new LogicFiend());
		WaitFor("fiendName \"Lv.1 深渊领主\"");
		WaitFor("fiendBlood \"20000/20000\"");

		Host.Click("UIRoot/UIFiend/startBattle");
		Host.RunFrames(2);
		// The start button only sets the battle type and level; the battle itself is sent below
		// with the squad put in by hand.
		Assert.Equal(ConstantData.BT_FiendBattle, BattleOriginalInfo.GetInstance().BattleType);
		Assert.Equal(11001, BattleOriginalInfo.GetInstance().LevelID);
		BattleOriginalInfo.GetInstance().AttackerFormationList = squad;
		LogicFormationCompiled formation = (LogicFormationCompiled)Objs().Find(o => o is LogicFormationCompiled);
		formation.sendBattleRequestHandle(0, null, -1);
		// Success is read from the challenge count the server sends back, then from the enemy
		// waves and the 3 fiend coins on the settlement screen.
		Assert.True(Host.RunUntil(() => GameData.GetInstance().Player.playerFight.fiend.challengeNum == 2, 5f));
		Assert.Equal(new List<int> { 301 }, BattleOriginalInfo.GetInstance().EnemyWaves);
		WaitFor("UISettlement/m_Items \"邪神币 x3\"");
		Host.Click("UIRoot/UISettlement/backBtn");
		PPlayer kept = m_Game.GetPlayers()[0];
		Assert.Equal(3, GameData.GetInstance().GetItemNum(23001, kept.items));
		// The fiend's HP on the server, out of 20000, must have dropped by at least 1.
		Assert.InRange(kept.playerFight.fiend.fiendHP, 0, 19999);
	}

	[Fact]
	public void FiendShopSellsGoodsForFiendCurrency()
	{
		m_Game.ForEachPlayer(p => p.items.Add(new PItem { id = 1, itemId = 23001, lv = 1, num = 7 }));
		// The coins were added on the server, so player data is requested again until the client
		// holds all 7.
		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		Assert.True(Host.RunUntil(() => GameData.GetInstance().GetItemTotalByTemplateId(23001) == 7, 5f));
		LegendRoot.GetInstance().ActiveObj(new LogicFiendShop());
		WaitFor("m_EquipLayout/Item0/m_TxtCost \"邪神币 5\"");

		Host.Click("UIRoot/UIFiendShop/m_EquipLayout/Item0");
		Host.Click("UIDialog/PositiveBtn");
		// Buying the first good at 5 coins gives one 17003 and leaves 2 of the 7.
		Assert.True(Host.RunUntil(() => GameData.GetInstance().GetItemTotalByTemplateId(17003) == 1, 5f));
		Assert.Equal(2, GameData.GetInstance().GetItemTotalByTemplateId(23001));
		WaitFor("m_ItemLayout/Item0/Num \"2\"");
	}

	[Fact]
	public void RaidBossesListDetailsAndTheChestOfADeadBossAfterItsMinute()
	{
		FormationList squad = Squad();
		LoadPlayer();
		Raids.Appear(1);
		string id = Raids.Bosses()[0].id;
		LegendRoot.GetInstance().ActiveObj(new LogicFiendList());
		WaitFor("UIRoot/UIFiendList/m_Layout/Item0/currentHpTxt \"50000\"");
		WaitFor("UIRoot/UIFiendList/m_Layout/Item0/currentStateTxt \"挑战\"");

		Host.Click("UIRoot/UIFiendList/m_Layout/Item0/currentStateBtn");
		WaitFor("UIRoot/UIFiendPlayerList/battleBtn");
		Host.Click("UIRoot/UIFiendPlayerList/battleBtn");
		Host.RunFrames(2);
		BattleOriginalInfo.GetInstance().AttackerFormationList = squad;
		((LogicFormationCompiled)Objs().Find(o => o is LogicFormationCompiled)).sendBattleRequestHandle(0, null, -1);
		// At most 49999 damage keeps the 50000 HP boss alive, so the list still offers the
		// challenge.
		Assert.True(Host.RunUntil(() => GameData.GetInstance().FindSelfRaidBossBattleTimes(id) == 1, 10f));
		WaitFor("UIRoot/UISettlement/backBtn");
		int damage = Raids.Bosses()[0].totalDamage;
		Assert.InRange(damage, 1, 49999);
		Host.Click("UIRoot/UISettlement/backBtn");
		WaitFor("UIRoot/UIFiendList/m_Layout/Item0/currentStateTxt \"挑战\"");
		// A 50000 hit then brings the boss down. Until the wait after its death passes, the reward
		// button shows the settling text, and tapping it opens no chest for 10 seconds.
		Raids.HitNewest(50000);
		Host.Click("UIRoot/UIFiendList/m_Layout/Item0/currentStateBtn");
		WaitFor("UIRoot/UIFiendPlayerList/m_Layout/Item0/nameTxt \"Raider\"");
		WaitFor("UIRoot/UIFiendPlayerList/receiveRewardBtn [button] \"结算中\"");
		Host.Click("UIRoot/UIFiendPlayerList/receiveRewardBtn");
		Host.RunUntil(() => false, 10f);
		Assert.False(Shows("UIChest"));

		// Backdating the death by two minutes ends that wait. The list then reads defeated, and
		// the reward opens a chest holding one 3952. The player's damage row is the second, after
		// the other raider's.
		Raids.Bosses()[0].deadTime = DateTime.UtcNow.AddMinutes(-2);
		Host.Click("UIRoot/UIFiendPlayerList/escBtn");
		WaitFor("UIRoot/UIFiendList/m_Layout/Item0/surplusTimeTxt \"已击败\"");
		Host.Click("UIRoot/UIFiendList/m_Layout/Item0/currentStateBtn");
		WaitFor("UIRoot/UIFiendPlayerList/m_Layout/Item1/damageTxt \"" + damage + "\"");
		Host.Click("UIRoot/UIFiendPlayerList/receiveRewardBtn");
		WaitFor("UIRoot/UIChest/itemNameTxt \"银宝箱\"");
		Assert.Equal(1, GameData.GetInstance().GetItemTotalByTemplateId(3952));
	}

	[Fact]
	public void RaidBossAppearsAndItsBattleButtonGoesToTheTownForTheList()
	{
		Raids.Appear(1);
		WaitFor("UIRoot/UIRaidBossAppear/nameTxt \"水之邪神\"");
		WaitFor("UIRoot/UIRaidBossAppear/AllHPTxt \"50000\"");
		Host.Click("UIRoot/UIRaidBossAppear/battleBtn");
		// The appear screen's battle button sets the raid battle type, then the fiend list opens
		// on top of the city.
		Assert.Equal((int)LBattleType.EVIL_BOSS_RAID_BATTLE, BattleOriginalInfo.GetInstance().BattleType);
		Assert.True(Host.RunUntil(() => Objs().Exists(o => o is LogicFiendList), 5f), Host.ListUI());
		Assert.Contains(Objs(), o => o is LogicCity);
	}
}
