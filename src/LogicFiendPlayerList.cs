/*
 * Detail screen for one raid boss, showing its damage list. It lets the player claim the reward or
 * start a battle. A reward response updates the player data, opens a LogicChest, and marks the
 * button as received once the chest closes. A battle start fills BattleOriginalInfo with the boss
 * data, battle type and level id. It then opens a formation screen whose confirmation sends the
 * raid boss battle request.
 */
using System.Collections.Generic;
using Libra.Unity;
using Libra.Unity.UI;
using legend.tool;
using com.tellaren.legend.net.protocol;

public class LogicFiendPlayerList : LIBUnityUIObj<UIFiendPlayerList>
{
	private PRaidBoss m_RaidBoss;
	private List<PRaidBossDamage> m_DamageList;

	public LogicFiendPlayerList(PRaidBoss raidBoss, List<PRaidBossDamage> damageList)
	{
		m_RaidBoss = raidBoss;
		m_DamageList = damageList;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Fiend/UIFiendPlayerList", string.Empty);
		UIScript.onEscBtn = () => { Finish();};
		UIScript.onBattleBtn = OnStartBattle;
		UIScript.onReceiveBtn = () => { 
			NetworkManager.GetHandler().SendRequest(new ReceiveRaidBossRewardRequest(m_RaidBoss.id));
		};
		// Registered in OnCreate and cancelled in OnDestroy, so reward responses are handled only
		// while this screen exists.
		NetworkManager.GetHandler().RegisterResponseReceiver(ProtocolID.ReceiveRaidBossRewardResponse,
				ReceiveRaidBossRewardListener);
		UIScript.SetData(new RaidBossData(m_RaidBoss),m_DamageList);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(ProtocolID.ReceiveRaidBossRewardResponse,
				ReceiveRaidBossRewardListener);
	}

	private void ReceiveRaidBossRewardListener(LResponse lResponse)
	{
		ReceiveRaidBossRewardResponse resp = lResponse as ReceiveRaidBossRewardResponse;
		// Player data is replaced before the chest opens, so other screens see the new inventory.
		GameData.GetInstance().Player.Replace2(resp.Player);
		LogicChest logicChest = new LogicChest(resp.Pchest);
		LegendRoot.GetInstance().ActiveObj(logicChest);
		logicChest.onObjDestroy = () => {
			// The button switches to its received state only after the chest popup is closed.
			UIScript.SetReceivedBtn();
		};
	}

	private void OnStartBattle()
	{
		BattleOriginalInfo.GetInstance().currentRaidBossData = new RaidBossData(m_RaidBoss);
        BattleOriginalInfo.GetInstance().BattleType = (int)LBattleType.EVIL_BOSS_RAID_BATTLE;
		BattleOriginalInfo.GetInstance().LevelID = m_RaidBoss.raidId;
		BattleOriginalInfo.GetInstance().fiendHp = m_RaidBoss.totalDamage;//存储伤害总和
		LogicFormationCompiled formation = new LogicFormationCompiled(false);
		formation.sendBattleRequestHandle = OnSendBattleRequest;
		LegendRoot.GetInstance().ActiveObj(formation);
	}

	/// <summary>
	/// Level, friend and position arguments are ignored; the request uses the boss id and the
	/// formation from BattleOriginalInfo.
	/// </summary>
	private void OnSendBattleRequest(int levelID, sbyte[] friendID, int friendPostion)
	{
		NetworkManager.GetHandler().SendRequest(new StartRaidBossBattleRequest(m_RaidBoss.id, BattleOriginalInfo.GetInstance().AttackerFormationList));
	}
}
