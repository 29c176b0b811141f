/*
 * Applies passive buffs to characters in battles built by BattleTests.NewBattle and checks their
 * effects on stats, targeting, poison, reactions and damage. Passive builds each buff as a
 * permanent passive-skill buff that a character gives itself. Hit runs one action through
 * BattleTests.Act and returns the first target's result. Each test first resets the game and loads
 * the config tables, with debug logging off.
 */
using legend.battle.logic;
using Xunit;

/// <summary>
/// The passives P1001-P1100 acting in a battle, one test for each family of rules.
/// </summary>
public class PassiveRulesTests
{
	public PassiveRulesTests()
	{
		TestGame.Reset();
		UnityEngine.Debug.enabled = false;
		GameApp.GetInstance().InitConfig();
		LocalTestApp.GetInstance().localTest = false;
		BattleOriginalInfo.GetInstance().BattleType = 0;
	}

	internal static Buff Passive(Character c, BuffType type, int percent = 0, int range = 0)
	{
		Buff b = BuffFactory.GetInstance().CreateBuff(type);
		b.buffPercentValue = percent;
		b.buffRangeValue = range;
		b.isPermernent = true;
		b.buffGeneratorType = BuffGeneratorType.PassiveSkillGenerate;
		b.buffCreator = c;
		b.buffReceiver = c;
		// SetTriggerType runs before AddBuff. The attack passive acts as soon as it is added,
		// while the max-HP ones here also need DoWhenCreated.
		b.SetTriggerType();
		c.AddBuff(b);
		return b;
	}

	private static CharacterResult Hit(BattleManager bm, int pos, int target)
	{
		// Takes the first one-time result and its first character result, which is the single
		// target's outcome.
		return BattleTests.Act(bm, pos, 0, target).oneTimeResultList[0].chResultList[0];
	}

	[Fact]
	public void StatPassivesRaiseStatsByWhereTheyStand()
	{
		BattleManager bm = BattleTests.NewBattle(5);
		Character knight = bm.GetCharacter(0);
		Character priest = bm.GetCharacter(2);
		CharacterAttribute ka = knight.cAttribute;
		Passive(knight, BuffType.PassiveAttackUp, 10, 5);
		// 10 percent, then 5 flat: a base Strength of 100 gives 100*110/100 + 5 = 115.
		Assert.Equal(ka.baseValue[CharAttrType.Strength] * 110 / 100 + 5, ka.value[CharAttrType.Strength]);
		Passive(knight, BuffType.EnhanceMaxHPWhenInFirstRow, 20).DoWhenCreated(null, null, null);
		Assert.Equal(ka.baseValue[CharAttrType.MaxHP] * 120 / 100, ka.HP);
		Character archer = bm.GetCharacter(4);
		// The archer at place 4 is not in the first row, so its max HP stays at base.
		Passive(archer, BuffType.EnhanceMaxHPWhenInFirstRow, 20);
		Assert.Equal(archer.cAttribute.baseValue[CharAttrType.MaxHP], archer.cAttribute.value[CharAttrType.MaxHP]);

		int priestHP = priest.cAttribute.HP;
		// The hero at place 1 lifts its neighbours. The priest at 2 gains a tenth of its HP
		// (integer division, so 543 gives 597) and is filled to the new max. The knight at 0 now
		// has 20 + 10 = 130 percent, and the archer at 4 is not a neighbour.
		Passive(bm.GetCharacter(1), BuffType.EnhanceMaxHPOnLeftAndRight, 10).DoWhenCreated(null, null, null);
		Assert.Equal(priestHP + priestHP / 10, priest.cAttribute.value[CharAttrType.MaxHP]);
		Assert.Equal(priest.cAttribute.value[CharAttrType.MaxHP], priest.cAttribute.HP);
		Assert.Equal(ka.baseValue[CharAttrType.MaxHP] * 130 / 100, ka.value[CharAttrType.MaxHP]);
		Assert.Equal(archer.cAttribute.baseValue[CharAttrType.MaxHP], archer.cAttribute.value[CharAttrType.MaxHP]);
	}

	[Fact]
	public void ShieldPassivesHideTheOneBehindAndTurnHitsAway()
	{
		BattleManager bm = BattleTests.NewBattle(5);
		Skill arrow = new EnemySingleSelect();
		arrow.skillTable = SkillReader.GetInstance().GetTable(104, 1);
		arrow.Init(bm);
		// Target 10 can be chosen before the shield. With place 7 shielding, only places 6, 7 and
		// 8 are open to the skill from place 0.
		Assert.Contains(10, arrow.GetAllTargetsThatCouldBeSelected(0));
		Passive(bm.GetCharacter(7), BuffType.StrongShieldProtectBehind, 0).DoWhenCreated(null, null, null);
		Assert.Equal(new[] { 6, 7, 8 }, arrow.GetAllTargetsThatCouldBeSelected(0));

		Character goblin = bm.GetCharacter(6);
		Passive(goblin, BuffType.ImmunePhysicalAttack, 0);
		CharacterResult cr = Hit(bm, 0, 6);
		// Immunity turns the physical hit into a miss that leaves HP full.
		Assert.True(cr.miss);
		Assert.Equal(goblin.cAttribute.value[CharAttrType.MaxHP], goblin.cAttribute.HP);
	}

	[Fact]
	public void AttackerPoisonedByThePassiveTakesItEveryTurnUntilPurified()
	{
		BattleManager bm = BattleTests.NewBattle(5);
		Character knight = bm.GetCharacter(0);
		// Dodge set to -100 so the hit lands and the passive fires.
		bm.GetCharacter(6).cAttribute.value[CharAttrType.DodgeLevel] = -100;
		Passive(bm.GetCharacter(6), BuffType.PosionTheAttacker, 5, 20).turns = 2;
		Hit(bm, 0, 6);
		Buff poison = knight.GetBuff(BuffType.Posion);
		Assert.Equal(2, poison.duration);
		int hp = knight.cAttribute.HP;
		poison.DoBeforeTurn(null, null, new Turn(2));
		// Each tick takes 5 percent of max HP plus 20, so a max of 400 gives 400*5/100 + 20 = 40.
		Assert.Equal(hp - (knight.cAttribute.value[CharAttrType.MaxHP] * 5 / 100 + 20), knight.cAttribute.HP);

		Character orc = bm.GetCharacter(7);
		orc.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		Buff weak = Passive(orc, BuffType.PosionTheAttacker, 1);
		weak.buffID = 1;
		weak.turns = 3;
		Hit(bm, 0, 7);
		Turn end = new Turn(2);
		// Two turn ends run out the first, two-turn poison. The knight then holds the poison with
		// buffID 1, and the Turn records its addition.
		bm.GPlayer.EndTurn(end);
		bm.GPlayer.EndTurn(end);
		Assert.Equal(1, knight.GetBuff(BuffType.Posion).buffID);
		Assert.Contains(end.buffChangeList, c => c.changeType == BuffChangeType.Add && c.buff.buffID == 1);

		Turn turn = new Turn(3);
		// Purify, run before the turn, removes the poison and records the removal.
		Passive(knight, BuffType.Purify, 0).DoBeforeTurn(null, null, turn);
		Assert.False(knight.HasBuff(BuffType.Posion));
		Assert.Contains(turn.buffChangeList, c => c.changeType == BuffChangeType.Remove && c.buff.buffType == BuffType.Posion);
	}

	[Fact]
	public void ReactivePassivesAnswerTheHitAndTheKill()
	{
		BattleManager bm = BattleTests.NewBattle(11);
		Character knight = bm.GetCharacter(0);
		Character goblin = bm.GetCharacter(6);
		// Both sides get dodge -100 so that the hit and the hit back both land.
		goblin.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		knight.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		Passive(goblin, BuffType.HitBack, 0);
		Passive(goblin, BuffType.SpeedUpWhenBeHit, 50);
		int speed = goblin.cAttribute.value[CharAttrType.Speed];
		int hp = knight.cAttribute.HP;
		Hit(bm, 0, 6);
		Assert.True(knight.cAttribute.HP < hp);
		Assert.Contains(bm.GPlayer.GetCurrentTurn().actionResultList[0].buffResultAfterHitList, r => r.buff.buffType == BuffType.HitBack && r.buff.buffReceiver == knight);
		// Speed rises 50 percent when hit: 30 becomes 30 + 15 = 45.
		Assert.Equal(speed + speed / 2, goblin.cAttribute.value[CharAttrType.Speed]);

		Character other = bm.GetCharacter(8);
		other.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		Passive(other, BuffType.Horrible, 0).turns = 1;
		Passive(other, BuffType.ReflectAbNormalStatus, 0);
		Passive(knight, BuffType.ReflectAbNormalStatus, 0);
		Hit(bm, 0, 8);
		// With reflection on both, each side ends with exactly one Dizzy.
		Assert.Single(knight.buffDicList[BuffType.Dizzy]);
		Assert.Single(other.buffDicList[BuffType.Dizzy]);

		Character orc = bm.GetCharacter(7);
		orc.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		orc.cAttribute.HP = 1;
		Passive(orc, BuffType.Reborn, 10);
		Hit(bm, 0, 7);
		Assert.False(orc.IsDead);
		// Reborn 10 keeps the orc alive at a tenth of its max HP the first time; the second lethal
		// hit kills it, so it works only once.
		Assert.Equal(orc.cAttribute.value[CharAttrType.MaxHP] / 10, orc.cAttribute.HP);
		orc.cAttribute.HP = 1;
		Hit(bm, 0, 7);
		Assert.True(orc.IsDead);
	}

	[Fact]
	public void DamagePassivesChangeWhatAHitDeals()
	{
		// Plain damage comes from a fresh battle, and each case below starts a new battle so the
		// target's HP is full again.
		int plain = Hit(BattleTests.NewBattle(3), 0, 6).damage;
		Assert.True(plain > 0);
		BattleManager bm = BattleTests.NewBattle(3);
		Passive(bm.GetCharacter(0), BuffType.DamageMoreWhenTargetHPIsFull, 50);
		Assert.True(Hit(bm, 0, 6).damage > plain);

		bm = BattleTests.NewBattle(3);
		bm.GetCharacter(6).cAttribute.value[CharAttrType.DodgePlus] = 100;
		// DodgePlus 100 makes the hit miss, and WithoutAMiss then makes the same hit land.
		Assert.True(Hit(bm, 0, 6).miss);
		Passive(bm.GetCharacter(0), BuffType.WithoutAMiss, 0);
		Assert.False(Hit(bm, 0, 6).miss);
	}
}
