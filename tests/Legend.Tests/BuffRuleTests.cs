/*
 * Checks single buff rules on battles built by BattleTests.NewBattle: stat changes and when they
 * end, blocking, turn-start damage and healing, reactive buffs, and buffs that act once. Give
 * builds buffs by hand and BattleTests.SkillBuff takes them from skills. Turn ends are driven by
 * GPlayer.EndTurn and turn starts by calling DoBeforeTurn directly.
 */
using System.Linq;
using legend.battle.logic;
using Xunit;

public class BuffRuleTests
{
	/// <summary>
	/// Resets the shared state before each test, as in BattleTests.
	/// </summary>
	public BuffRuleTests()
	{
		TestGame.Reset();
		UnityEngine.Debug.enabled = false;
		GameApp.GetInstance().InitConfig();
		LocalTestApp.GetInstance().localTest = false;
		BattleOriginalInfo.GetInstance().BattleType = 0;
	}

	/// <summary>
	/// Builds a buff with the given range, percent, buffID and duration in turns, aimed at the
	/// selected target, and gives it from one character to another. It returns what the receiver
	/// holds of that type afterwards, so null means the buff was blocked or acted once without
	/// staying.
	/// </summary>
	private static Buff Give(Character from, Character to, BuffType type, int range, int percent, int id = 0, int turns = 1)
	{
		Buff b = BuffFactory.GetInstance().CreateBuff(type);
		b.buffID = id;
		b.buffRangeValue = range;
		b.buffPercentValue = percent;
		b.duration = turns;
		b.buffTarget = BuffTarget.SelectedTarget;
		b.SetTriggerType();
		BuffFactory.GetInstance().AddBuffTo(from, to, b, null, new ActionResult(), null, BuffTimeType.AfterAction);
		return to.GetBuff(type);
	}

	/// <summary>
	/// Skill 105's buff raises Strength by 20 percent with integer division, so 57 gives 57 + 11 =
	/// 68, and it logs one change. Adding the same buff again keeps a single entry, expects
	/// duration 2 and adds no second bonus.
	/// </summary>
	[Fact]
	public void StatBuffsChangeWhatTheirNamesSayUntilTheyEnd()
	{
		BattleManager bm = BattleTests.NewBattle(5);
		Character knight = bm.GetCharacter(0);
		Character mage = bm.GetCharacter(1);
		Character goblin = bm.GetCharacter(6);
		CharacterAttribute ca = knight.cAttribute;
		int str = ca.value[CharAttrType.Strength];
		int speed = goblin.cAttribute.value[CharAttrType.Speed];
		int mageStr = mage.cAttribute.value[CharAttrType.Strength];
		ActionResult ar = new ActionResult();
		Buff up = BattleTests.SkillBuff(bm, 105);
		Assert.IsType<B01AttUpPercent>(BuffFactory.GetInstance().CreateBuff(up.buffType));
		BuffFactory.GetInstance().AddBuffTo(mage, mage, up, null, ar, null, BuffTimeType.AfterAction);
		Assert.Equal(mageStr + mageStr * 20 / 100, mage.cAttribute.value[CharAttrType.Strength]);
		Assert.Single(ar.buffChangeList);
		up.duration = 1;
		BuffFactory.GetInstance().AddBuffTo(mage, mage, up, null, ar, null, BuffTimeType.AfterAction);
		Assert.Single(mage.buffDicList[BuffType.AttUpPercent]);
		Assert.Equal(2, mage.GetBuff(BuffType.AttUpPercent).duration);
		Assert.Equal(mageStr + mageStr * 20 / 100, mage.cAttribute.value[CharAttrType.Strength]);
		// Skill 107 cuts Defence by 30 percent of its base. Two AttUpAbs buffs with different ids
		// do not add up: while both hold, Strength is only 30 higher.
		BuffFactory.GetInstance().AddBuffTo(knight, goblin, BattleTests.SkillBuff(bm, 107), null, ar, null, BuffTimeType.AfterAction);
		int def = goblin.cAttribute.baseValue[CharAttrType.Defence];
		Assert.Equal(def - def * 30 / 100, goblin.cAttribute.value[CharAttrType.Defence]);
		Give(goblin, knight, BuffType.AttUpAbs, 30, 0);
		Give(goblin, knight, BuffType.AttUpAbs, 10, 0, 1, 2);
		Assert.Equal(str + 30, ca.value[CharAttrType.Strength]);
		// SpeedToZero wins over a 50 percent cut, and AccuracyDown 20 shows as AccuracyPlus -20.
		// While BeHealedForbiden holds, a 500 heal returns 0 and changes nothing.
		Give(knight, goblin, BuffType.SpeedDownPercent, 0, 50);
		Assert.Equal(speed - speed / 2, goblin.cAttribute.value[CharAttrType.Speed]);
		Give(knight, goblin, BuffType.SpeedToZero, 0, 0);
		Assert.Equal(0, goblin.cAttribute.value[CharAttrType.Speed]);
		Give(knight, goblin, BuffType.AccuracyDown, 0, 20);
		Assert.Equal(-20, goblin.cAttribute.value[CharAttrType.AccuracyPlus]);
		Give(goblin, knight, BuffType.NoDodge, 0, 0);
		Assert.True(ca.NoDodge);
		Give(goblin, knight, BuffType.BeHealedForbiden, 0, 0);
		ca.HP = 100;
		Assert.Equal(0, knight.Heal(knight, 500, null, null, null));
		Assert.Equal(100, ca.HP);

		// After the first turn end the one-turn buffs are gone: Strength shows the two-turn +10,
		// speed and dodging are back, and a full 500 heal lands. The second turn end removes the
		// defence cut and the mage's bonus and logs 3 removals.
		bm.GPlayer.EndTurn(new Turn(1));
		Assert.Equal(str + 10, ca.value[CharAttrType.Strength]);
		Assert.Equal(speed, goblin.cAttribute.value[CharAttrType.Speed]);
		Assert.False(ca.NoDodge);
		Assert.Equal(500, knight.Heal(knight, 500, null, null, null));
		Turn turn = new Turn(2);
		bm.GPlayer.EndTurn(turn);
		Assert.Equal(def, goblin.cAttribute.value[CharAttrType.Defence]);
		Assert.Equal(mageStr, mage.cAttribute.value[CharAttrType.Strength]);
		Assert.Equal(3, turn.buffChangeList.Count(c => c.changeType == BuffChangeType.Remove));
	}

	/// <summary>
	/// Runs the same seed twice so that the rolls match, the second time with a 50 percent
	/// MagicPhysicalShiled on the goblin. The hit must come out at half, give or take 1 for integer
	/// rounding.
	/// </summary>
	[Fact]
	public void BarrierCutsHitsAndWardsKeepDebuffsAndStatesOff()
	{
		int[] damage = new int[2];
		for (int i = 0; i < 2; i++)
		{
			BattleManager bm = BattleTests.NewBattle(11);
			Character goblin = bm.GetCharacter(6);
			goblin.cAttribute.value[CharAttrType.DodgeLevel] = -100;
			if (i == 1)
			{
				Give(goblin, goblin, BuffType.MagicPhysicalShiled, 0, 50);
			}
			damage[i] = BattleTests.Act(bm, 0, 0, 6).oneTimeResultList[0].chResultList[0].damage;
		}
		Assert.InRange(damage[1], damage[0] / 2 - 1, damage[0] / 2 + 1);

		// Invincible turns away AttDownAbs. ResistAbnormalBuff turns away Dizzy but still lets
		// MagDefDownAbs on.
		BattleManager battle = BattleTests.NewBattle(3);
		Character knight = battle.GetCharacter(0);
		Character orc = battle.GetCharacter(7);
		Give(knight, knight, BuffType.Invincible, 0, 0);
		Assert.Null(Give(orc, knight, BuffType.AttDownAbs, 50, 0));
		Give(orc, orc, BuffType.ResistAbnormalBuff, 0, 0);
		Assert.Null(Give(knight, orc, BuffType.Dizzy, 0, 0));
		Assert.NotNull(Give(knight, orc, BuffType.MagDefDownAbs, 10, 0));
	}

	/// <summary>
	/// Poison takes MaxHP * 5 / 100 + 10, so 900 MaxHP loses 45 + 10 = 55, and BurnMP 15 brings 40
	/// MP down to 25. Each logs a turn-start result.
	/// </summary>
	[Fact]
	public void DamageOverTimeTakesHpOrMpAtTurnStartAndNightmareEndsOnAHit()
	{
		BattleManager bm = BattleTests.NewBattle(11);
		Character mage = bm.GetCharacter(1);
		Character goblin = bm.GetCharacter(6);
		Character orc = bm.GetCharacter(7);
		int maxHp = goblin.cAttribute.value[CharAttrType.MaxHP];
		Buff poison = Give(mage, goblin, BuffType.Posion, 10, 5);
		Buff mpBurn = Give(mage, orc, BuffType.BurnMP, 15, 0);
		Turn turn = new Turn(2);
		orc.cAttribute.MP = 40;
		poison.DoBeforeTurn(null, null, turn);
		mpBurn.DoBeforeTurn(null, null, turn);
		Assert.Equal(maxHp - (maxHp * 5 / 100 + 10), goblin.cAttribute.HP);
		Assert.Equal(25, orc.cAttribute.MP);
		Assert.Equal(2, turn.buffResultListAtStart.Count);
		// Skill 102's burn triggers every turn and takes 5 percent of MaxHP plus 20, and its
		// result is marked to show as a hit. The mage's RecoverHpEveryTurnByLv gives 30 + 2 × 10
		// HP; the mage is level 10.
		Character other = bm.GetCharacter(8);
		BuffFactory.GetInstance().AddBuffTo(mage, other, BattleTests.SkillBuff(bm, 102), null, new ActionResult(), null, BuffTimeType.AfterAction);
		Buff burn = other.GetBuff(BuffType.Burn);
		Assert.Equal(BuffTriggerType.EveryTurn, burn.triggerType);
		int hp = other.cAttribute.HP;
		burn.DoBeforeTurn(null, null, turn);
		Assert.Equal(hp - (other.cAttribute.value[CharAttrType.MaxHP] * 5 / 100 + 20), other.cAttribute.HP);
		Assert.True(turn.buffResultListAtStart[2].buff.presentHitWhenTurnStart);
		mage.cAttribute.HP = 100;
		mage.GetBuff(BuffType.RecoverHpEveryTurnByLv).DoBeforeTurn(null, null, turn);
		Assert.Equal(100 + 30 + 2 * 10, mage.cAttribute.HP);

		// Nightmare takes 20 HP at turn start and keeps the orc from acting, and one landed hit
		// from the knight ends it.
		Buff nightmare = Give(mage, orc, BuffType.SleepNightmare, 20, 0);
		hp = orc.cAttribute.HP;
		nightmare.DoBeforeTurn(null, null, turn);
		Assert.Equal(hp - 20, orc.cAttribute.HP);
		Assert.Equal(BuffType.SleepNightmare, orc.ReCalcuateIsOrderable());
		orc.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		BattleTests.Act(bm, 0, 0, 7);
		Assert.False(orc.HasBuff(BuffType.SleepNightmare));
	}

	/// <summary>
	/// Curse 10/50 adds half the hit plus 10, so an 80 hit costs 80 + 50 = 130 HP, and the hit also
	/// wakes the goblin. DrainHpAbility 100 returns the whole hit to the knight, and
	/// RecoverHPAfterAction 10 adds MaxHP / 10.
	/// </summary>
	[Fact]
	public void ReactiveBuffsFireOnHitsAndAfterTheAction()
	{
		BattleManager bm = BattleTests.NewBattle(11);
		Character knight = bm.GetCharacter(0);
		Character goblin = bm.GetCharacter(6);
		goblin.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		Give(knight, goblin, BuffType.Curse, 10, 50);
		Give(knight, goblin, BuffType.Sleep, 0, 0);
		Give(knight, goblin, BuffType.SaveDamage, 0, 0);
		Give(goblin, knight, BuffType.DrainHpAbility, 0, 100);
		Give(goblin, knight, BuffType.RecoverHPAfterAction, 0, 10);
		knight.cAttribute.HP = 100;
		int hp = goblin.cAttribute.HP;
		int damage = BattleTests.Act(bm, 0, 0, 6).oneTimeResultList[0].chResultList[0].damage;
		Assert.True(damage > 0);
		Assert.Equal(hp - damage - (damage / 2 + 10), goblin.cAttribute.HP);
		Assert.False(goblin.HasBuff(BuffType.Sleep));
		Assert.Equal(100 + damage + knight.cAttribute.value[CharAttrType.MaxHP] / 10, knight.cAttribute.HP);

		// At the next turn end the mage loses a quarter of the hit (20 for an 80 hit), and a
		// SaveDamage result with the mage as receiver is logged at turn start.
		Character mage = bm.GetCharacter(1);
		hp = mage.cAttribute.HP;
		Turn turn = new Turn(1);
		bm.GPlayer.EndTurn(turn);
		Assert.Equal(hp - damage / 4, mage.cAttribute.HP);
		Assert.Contains(turn.buffResultListAtStart, r => r.buff.buffType == BuffType.SaveDamage && r.buff.buffReceiver == mage);
	}

	/// <summary>
	/// DrainMP 30 moves MP from goblin to knight (50 to 20, and 0 to 30) and leaves no buff.
	/// ClearNDebuff 1 removes one of the knight's two debuffs, MoveAgain queues an extra move for
	/// position 0, and SetHpToFixedRatio 10 sets HP to MaxHP / 10.
	/// </summary>
	[Fact]
	public void InstantBuffsActOnceWhenGiven()
	{
		BattleManager bm = BattleTests.NewBattle(11);
		Character knight = bm.GetCharacter(0);
		Character goblin = bm.GetCharacter(6);
		Character orc = bm.GetCharacter(7);
		goblin.cAttribute.MP = 50;
		knight.cAttribute.MP = 0;
		Assert.Null(Give(knight, goblin, BuffType.DrainMP, 30, 0));
		Assert.Equal(20, goblin.cAttribute.MP);
		Assert.Equal(30, knight.cAttribute.MP);

		Give(goblin, knight, BuffType.AccuracyDown, 0, 10);
		Give(goblin, knight, BuffType.NoDodge, 0, 0);
		Give(knight, knight, BuffType.ClearNDebuff, 1, 0);
		Assert.Equal(1, knight.GetCountOfDebuffAndAbnormalBuff());
		Give(knight, knight, BuffType.MoveAgain, 0, 0);
		Assert.Equal(new[] { 0 }, bm.TakeExtraMoves());
		Give(knight, goblin, BuffType.SetHpToFixedRatio, 0, 10);
		Assert.Equal(goblin.cAttribute.value[CharAttrType.MaxHP] / 10, goblin.cAttribute.HP);
		Give(knight, goblin, BuffType.RandomSpecialStatus, 0, 0);
		Assert.True(goblin.HasAbnormalBuff());

		// AttackNow, given after the mage's action, adds exactly one child order of type Athena to
		// that action. Running that order with DoOrder must hit the orc for the full damage it
		// reports.
		orc.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		ActionResult ar = BattleTests.Act(bm, 1, 0, 7);
		Buff now = BuffFactory.GetInstance().CreateBuff(BuffType.AttackNow);
		now.buffTarget = BuffTarget.Self;
		now.SetTriggerType();
		BuffFactory.GetInstance().AddBuffTo(knight, orc, now, null, ar, null, BuffTimeType.AfterAction);
		Order strike = ar.order.childOrders.Single();
		Assert.Equal(OrderType.Athena, strike.orderType);
		int hp = orc.cAttribute.HP;
		int damage = bm.GPlayer.DoOrder(new Turn(1), strike).oneTimeResultList[0].chResultList[0].damage;
		Assert.True(damage > 0);
		Assert.Equal(hp - damage, orc.cAttribute.HP);
	}
}
