/*
 * Tests battle passives by building a five-character battle, attaching passive buffs with
 * PassiveRulesTests.Passive, and then either calling their hooks directly (DoWhenCreated,
 * DoBeforeTurn) or letting BattleTests.Act trigger them through an attack or a heal. Indices below
 * 6 sit on the knight's side and 6 and above on the goblin's, as the Take(6) sum and the cross
 * attacks show. Stat passives take effect only once DoWhenCreated runs. Hit and kill reactions
 * fire inside Act, and turn-start passives fire inside DoBeforeTurn.
 */
using System;
using System.Linq;
using legend.battle.logic;
using Xunit;

public class Passives1101To1211Tests
{
	/// <summary>
	/// xUnit builds a new instance for each fact, so this runs before every test. Shared singletons
	/// are reset first, then logging is silenced and config reloaded with local test mode off and
	/// battle type 0.
	/// </summary>
	public Passives1101To1211Tests()
	{
		TestGame.Reset();
		UnityEngine.Debug.enabled = false;
		GameApp.GetInstance().InitConfig();
		LocalTestApp.GetInstance().localTest = false;
		BattleOriginalInfo.GetInstance().BattleType = 0;
	}

	[Fact]
	public void StatPassivesChangeTheirOwnerAndTheirSides()
	{
		BattleManager bm = BattleTests.NewBattle(5, true);
		Character knight = bm.GetCharacter(0);
		Character mage = bm.GetCharacter(1);
		Character goblin = bm.GetCharacter(6);
		Turn turn = new Turn(1);
		// The asserts expect a flat +10 speed on an ally. From the next line's 50, they expect
		// enemy speed cut by half with baseValue/2 subtracted in integer division, so a base of 21
		// ends at 21 - 10 = 11.
		PassiveRulesTests.Passive(knight, BuffType.SpeedUpAll, range: 10).DoWhenCreated(null, null, turn);
		PassiveRulesTests.Passive(knight, BuffType.SpeedSlowDownAllEnemies, 50).DoWhenCreated(null, null, turn);
		// The critical bonus is expected to reach character 7 (+15) but not character 10, which
		// stays at 0.
		PassiveRulesTests.Passive(goblin, BuffType.EarthAlliesCriticalUp, range: 15).DoWhenCreated(null, null, turn);
		// This is read before MoreHP so the expected 120% is based on the unboosted value: 400
		// becomes 480, and HP is expected to be filled up to it.
		int maxHp = mage.cAttribute.value[CharAttrType.MaxHP];
		PassiveRulesTests.Passive(mage, BuffType.MoreHP, 20).DoWhenCreated(null, null, turn);

		Assert.Equal(mage.cAttribute.baseValue[CharAttrType.Speed] + 10, mage.cAttribute.value[CharAttrType.Speed]);
		Assert.Equal(goblin.cAttribute.baseValue[CharAttrType.Speed] - goblin.cAttribute.baseValue[CharAttrType.Speed] / 2, goblin.cAttribute.value[CharAttrType.Speed]);
		Assert.Equal(15, bm.GetCharacter(7).cAttribute.value[CharAttrType.CriticalRatePlus]);
		Assert.Equal(0, bm.GetCharacter(10).cAttribute.value[CharAttrType.CriticalRatePlus]);
		Assert.Equal(maxHp * 120 / 100, mage.cAttribute.value[CharAttrType.MaxHP]);
		Assert.Equal(mage.cAttribute.value[CharAttrType.MaxHP], mage.cAttribute.HP);
	}

	/// <summary>
	/// Each call builds a fresh battle so every damage figure starts from the same state. After
	/// setup adds passives or buffs, character 0 uses action 0 on the target, and the first damage
	/// of the first result is returned.
	/// </summary>
	private static int Hit(int target, Action<BattleManager> setup)
	{
		BattleManager bm = BattleTests.NewBattle(5, true);
		setup(bm);
		return BattleTests.Act(bm, 0, 0, target).oneTimeResultList[0].chResultList[0].damage;
	}

	[Fact]
	public void PassivesChangeTheDamageOfAHit()
	{
		// plain is the baseline. The ranges allow ±2 for rounding, so a plain 100 expects 148 to
		// 152 on the burning target and 68 to 72 when guarded.
		int plain = Hit(6, bm => { });
		int onBurning = Hit(6, bm =>
		{
			PassiveRulesTests.Passive(bm.GetCharacter(0), BuffType.DamageMoreOnWhoIsBurning, range: 50);
			// The buff made from skill entry 102 is added to goblin 6 with the mage as creator,
			// which gives the knight's passive a target to boost against.
			Buff burn = BattleTests.SkillBuff(bm, 102);
			BuffFactory.GetInstance().AddBuffTo(bm.GetCharacter(1), bm.GetCharacter(6), burn, null, new ActionResult(), null, BuffTimeType.AfterAction);
		});
		int guarded = Hit(6, bm => PassiveRulesTests.Passive(bm.GetCharacter(6), BuffType.BePhysicalDamagedLess, range: 30));
		Assert.InRange(onBurning, plain * 150 / 100 - 2, plain * 150 / 100 + 2);
		Assert.InRange(guarded, plain * 70 / 100 - 2, plain * 70 / 100 + 2);

		// Target 10 has its own baseline because the guard passive depends on an ally standing in
		// front of the one hit. A range of 40 leaves 60% of that damage.
		int behind = Hit(10, bm => { });
		int shielded = Hit(10, bm => PassiveRulesTests.Passive(bm.GetCharacter(10), BuffType.DamageLessWhenBeHitIfAllyInFrontOfMe, range: 40));
		Assert.InRange(shielded, behind * 60 / 100 - 2, behind * 60 / 100 + 2);
	}

	[Fact]
	public void ReactivePassivesFireOnHitsAndKills()
	{
		BattleManager bm = BattleTests.NewBattle(5, true);
		Character knight = bm.GetCharacter(0);
		Character goblin = bm.GetCharacter(6);
		PassiveRulesTests.Passive(goblin, BuffType.ColdTheEnemyWhenBeHit, range: 5);
		// The Taunt the knight puts on whatever it attacks lasts one turn. The assertion below
		// expects it on the goblin with the knight as its creator.
		PassiveRulesTests.Passive(knight, BuffType.TauntWhenMadeAnAttack).turns = 1;
		PassiveRulesTests.Passive(knight, BuffType.OneMoreActionWhenMadeAKill);
		PassiveRulesTests.Passive(bm.GetCharacter(7), BuffType.RecoverMPWhenAllyBeKilled, range: 30);
		Buff summon = PassiveRulesTests.Passive(bm.GetCharacter(7), BuffType.SummonSkeletonWhenAlliesDead, range: 11);
		BattleTests.Act(bm, 0, 0, 6);
		// The knight's MP recovery of 10 loses the 5 from the goblin's cold passive after a single
		// hit.
		Assert.Equal(10 - 5, knight.cAttribute.value[CharAttrType.MPRecovery]);
		Assert.Same(knight, goblin.GetBuff(BuffType.Taunt).buffCreator);
		// The goblin survives this hit, so the kill passive queues no extra move.
		Assert.Empty(bm.TakeExtraMoves());

		// Character 8 at 1 HP dies to the next hit, which fires the kill, ally-death MP and summon
		// passives. Character 7's MP is zeroed so the 30 it gains can be measured exactly.
		bm.GetCharacter(8).cAttribute.HP = 1;
		bm.GetCharacter(7).cAttribute.MP = 0;
		BattleTests.Act(bm, 0, 0, 8);
		// TakeExtraMoves returns the indices granted another action, here only the knight, 0.
		Assert.Equal(new[] { 0 }, bm.TakeExtraMoves());
		Assert.Equal(30, bm.GetCharacter(7).cAttribute.MP);
		// The summon passive acts at turn start, so its DoBeforeTurn is called by hand. It brings
		// dead ally 8 back as character type 11, the number given as its range.
		summon.DoBeforeTurn(null, null, new Turn(2));
		Assert.False(bm.GetCharacter(8).IsDead);
		Assert.Equal((CharacterType)11, bm.GetCharacter(8).cType);
	}

	[Fact]
	public void ShieldPassivesGiveShieldsOnHitsAndHeals()
	{
		BattleManager bm = BattleTests.NewBattle(5, true);
		Character archer = bm.GetCharacter(4);
		Character mage = bm.GetCharacter(1);
		Character knight = bm.GetCharacter(0);
		// Range 1 gives the archer one shield as soon as the passive is created. After the first
		// goblin hit ProtectShield is present, and the second hit removes it.
		PassiveRulesTests.Passive(archer, BuffType.DoubleShields, range: 1).DoWhenCreated(null, null, new Turn(1));
		Assert.Equal(1, archer.cAttribute.value[CharAttrType.Shield]);
		BattleTests.Act(bm, 6, 0, 4);
		Assert.True(archer.HasBuff(BuffType.ProtectShield));
		BattleTests.Act(bm, 6, 0, 4);
		Assert.False(archer.HasBuff(BuffType.ProtectShield));

		// A single-target attack from goblin 6 is expected to leave the mage with a 50-point
		// shield.
		PassiveRulesTests.Passive(mage, BuffType.GetHPShieldAfterBeSingleAttacked, range: 50);
		BattleTests.Act(bm, 6, 0, 1);
		Assert.Equal(50, mage.cAttribute.value[CharAttrType.Shield]);

		// The priest's passive must be created to hook heals. Knight HP 500 leaves room to heal
		// and priest MP 100 pays for heal action 1, and the knight's shield must equal the amount
		// healed.
		PassiveRulesTests.Passive(bm.GetCharacter(2), BuffType.AllyGetShieldWhenBeHealed, range: 100).DoWhenCreated(null, null, new Turn(1));
		knight.cAttribute.HP = 500;
		bm.GetCharacter(2).cAttribute.MP = 100;
		int healed = BattleTests.Act(bm, 2, 1, 0).oneTimeResultList[0].chResultList[0].damage;
		Assert.True(healed > 0);
		Assert.Equal(healed, knight.cAttribute.value[CharAttrType.Shield]);
	}

	[Fact]
	public void TurnStartPassivesActBeforeTheTurnsActions()
	{
		BattleManager bm = BattleTests.NewBattle(5, true);
		Character knight = bm.GetCharacter(0);
		Character mage = bm.GetCharacter(1);
		Character priest = bm.GetCharacter(2);
		Turn turn = new Turn(5);
		// Every living character starts at 0 MP, so the sum afterwards counts only what the
		// passive gave.
		foreach (Character c in bm.GetCharacterList().Where(c => !c.IsDead))
		{
			c.cAttribute.MP = 0;
		}
		PassiveRulesTests.Passive(knight, BuffType.RandomAllyRecoverMpWhenTurnStart, range: 30).DoBeforeTurn(null, null, turn);
		// The 30 goes to one random ally, so MP is summed over the first six characters instead of
		// checking a single one.
		Assert.Equal(30, bm.GetCharacterList().Take(6).Where(c => !c.IsDead).Sum(c => c.cAttribute.MP));

		// The buff from entry 107 is put on the mage by goblin 6. The asserts show it is a
		// DefDownPercent, which the clearing passive removes together with its Defence cut.
		Buff down = BattleTests.SkillBuff(bm, 107);
		BuffFactory.GetInstance().AddBuffTo(bm.GetCharacter(6), mage, down, null, new ActionResult(), null, BuffTimeType.AfterAction);
		PassiveRulesTests.Passive(mage, BuffType.ClearOneDebuffBeforeAction).DoBeforeTurn(null, null, turn);
		Assert.False(mage.HasBuff(BuffType.DefDownPercent));
		Assert.Equal(mage.cAttribute.baseValue[CharAttrType.Defence], mage.cAttribute.value[CharAttrType.Defence]);

		// The revive acts on turn numbers matching its six-turn cycle. Turn 5 leaves the dead
		// knight dead, and turn 6 brings it back at half of max HP, the 50 given here.
		Buff raise = PassiveRulesTests.Passive(priest, BuffType.RaiseFellowsEverySixTurn, 50);
		knight.cAttribute.HP = 0;
		knight.IsDead = true;
		raise.DoBeforeTurn(null, null, turn);
		Assert.True(knight.IsDead);
		raise.DoBeforeTurn(null, null, new Turn(6));
		Assert.False(knight.IsDead);
		Assert.Equal(knight.cAttribute.value[CharAttrType.MaxHP] / 2, knight.cAttribute.HP);
	}
}
