/*
 * Plays a fiend battle through the UI of a signed-in test game and checks the 3D scene and the
 * HUD. It covers one model per character, enemies sliding onto their slots, the boss bar following
 * HP, the removal of the dead, and buff icons and effects.
 */
using System;
using com.tellaren.legend.net.protocol;
using GameServer;
using legend.battle.logic;
using Libra.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Network")]
public class BattleViewTests : TestGame
{
	/// <summary>
	/// Every new player starts with one level-60 character, which the formation screen below picks.
	/// Each test signs in under a new GUID-based name.
	/// </summary>
	public BattleViewTests()
	{
		m_Game.onNewPlayer += player =>
		{
			PCharacter c = new PCharacter();
			c.id = 1;
			c.characterId = 1;
			c.lv = 60;
			c.skill1Lv = 1;
			c.skill2Lv = 1;
			player.character.Add(c);
		};
		SceneManager3D.turnTime = 1f;
		StartGame(false);
		SignIn("view-" + Guid.NewGuid());
	}

	private static BuffChangeAfterAction Added(Buff buff)
	{
		BuffChangeAfterAction change = new BuffChangeAfterAction();
		change.buff = buff;
		change.changeType = BuffChangeType.Add;
		return change;
	}

	/// <summary>
	/// Counts the objects named buff_35 anywhere under the model; the test uses the count to watch
	/// burn effects appear.
	/// </summary>
	private static int Effects(GameObject model)
	{
		return Array.FindAll(model.GetComponentsInChildren<Transform>(), t => t.name == "buff_35").Length;
	}

	/// <summary>
	/// Host.ListUI is passed as the failure message, so a failing check prints the current UI.
	/// </summary>
	[Fact]
	public void BattleShowsAnActorPerCharacterTheEnemiesSlidingInAndTheBossOnTheTopBar()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicFiend());
		Assert.True(RunUntil(() => Shows("UIFiend/startBattle")), Host.ListUI());
		ClickAndSettle("UIRoot/UIFiend/startBattle");
		ClickAndSettle("UIFormationNew/m_Characters/Item0");
		System.Threading.Thread.Sleep(600);
		ClickAndSettle("UIChooseArmy/battleBtn");
		Assert.True(RunUntil(() => Host.FindByPath("SceneManager3D/EnemyBoss10") != null), Host.ListUI());

		// Enemy 6 starts farther along z than its slot and stands on the slot after 2.1 seconds of
		// game time. The boss is placed on slot 10 at once, the top bar shows 20000 HP, and the
		// boss gets no HP bar of its own.
		Transform slot6 = Host.FindByPath("SceneManager3D/Slot6").transform;
		Transform enemy = Host.FindByPath("SceneManager3D/Enemy3D6").transform;
		Assert.True(enemy.position.z > slot6.position.z);
		Assert.NotNull(Host.FindByPath("SceneManager3D/Actor3D0"));
		Assert.NotNull(Host.FindByPath("SceneManager3D/Enemy3D7"));
		Assert.Equal(Host.FindByPath("SceneManager3D/Slot10").transform.position, Host.FindByPath("SceneManager3D/EnemyBoss10").transform.position);
		Assert.True(Shows("HUD/Center Top/bloodBg/raidBossHp/currentHpTxt \"20000\""), Host.ListUI());
		Assert.True(Shows("HUD/Actor3D0/hpBar/hpTxt"), Host.ListUI());
		Assert.False(Shows("HUD/EnemyBoss10/hpBar"), Host.ListUI());
		Host.Run(2.1f);
		Assert.Equal(slot6.position, enemy.position);

		// Once enemy 6 dies, within 20 seconds of game time, its model and its HUD entries are
		// gone.
		BattleManager battle = SceneManager3D.GetInstance().battleManager;
		Assert.True(Host.RunUntil(() => battle.GetCharacter(6).IsDead, 20f), Host.ListUI());
		Assert.Null(Host.FindByPath("SceneManager3D/Enemy3D6"));
		Assert.False(Shows("HUD/Enemy3D6/"), Host.ListUI());

		// The top bar's fill must equal the boss's HP over MaxHP exactly, and its text must show
		// that HP.
		Image fill = Host.FindByPath("HUD/Center Top/bloodBg/raidBossHp").GetComponent<Image>();
		Assert.True(Host.RunUntil(() => fill.fillAmount < 1f, 20f), Host.ListUI());
		Character boss = battle.GetCharacter(10);
		Assert.Equal(boss.cAttribute.HP * 1f / boss.cAttribute.value[CharAttrType.MaxHP], fill.fillAmount);
		Assert.True(Shows("currentHpTxt \"" + boss.cAttribute.HP + "\""), Host.ListUI());

		// A Burn on the boss is replayed through ShowTurn as turn 99, listed both in the turn and
		// in its action result. Its icon appears on the top bar and one effect appears, and after
		// 0.6 more seconds there are two.
		Buff burn = BuffFactory.GetInstance().CreateBuff(BuffType.Burn);
		burn.buffReceiver = boss;
		boss.AddBuff(burn);
		Turn turn = new Turn(99);
		turn.buffChangeList.Add(Added(burn));
		ActionResult ar = new ActionResult();
		ar.buffChangeList.Add(Added(burn));
		turn.actionResultList.Add(ar);
		GameObject model = Host.FindByPath("SceneManager3D/EnemyBoss10");
		model.GetComponent<CreatBuffEffectArray>().actor.ShowTurn(turn);
		Assert.NotNull(Host.FindByPath("HUD/Center Top/bloodBg/buffBar/buff_35"));
		Assert.True(Host.RunUntil(() => Effects(model) == 1, 5f));
		Host.Run(0.6f);
		Assert.Equal(2, Effects(model));
	}
}
