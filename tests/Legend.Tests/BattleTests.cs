/*
 * Checks the battle logic against the game tables. Each test builds a BattleManager from a fixed
 * seed, seats the heroes and the first enemy wave by position, and then either reads the
 * characters or runs orders through GPlayer.DoOrder and compares attributes, targets and results.
 * NewBattle, Act and SkillBuff are internal so that BuffRuleTests builds its battles the same way.
 */
using System.Collections.Generic;
using System.Linq;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this resets the shared game state before every
	/// test. localTest is switched off so that AddCharacter seats the record it is given, not the
	/// one chosen in the battle-test setup.
	/// </summary>
	public BattleTests()
	{
		TestGame.Reset();
		UnityEngine.Debug.enabled = false;
		GameApp.GetInstance().InitConfig();
		LocalTestApp.GetInstance().localTest = false;
		BattleOriginalInfo.GetInstance().BattleType = 0;
	}

	/// <summary>
	/// Sets level lv and all four skill levels to 1; every other field keeps its default.
	/// </summary>
	private static PCharacter Hero(int lv)
	{
		PCharacter p = new PCharacter();
		p.lv = lv;
		p.skill1Lv = 1;
		p.skill2Lv = 1;
		p.skill3Lv = 1;
		p.skill4Lv = 1;
		return p;
	}

	// Knight 0, Mage 1, Priest 2, Archer 4 against wave 1: goblin 6, orc 7, goblin 8, shaman 10; with noDodge, nobody dodges.
	internal static BattleManager NewBattle(long seed, bool noDodge = false)
	{
		// Heroes sit at 0, 1, 2 and 4, and the wave at 6, 7, 8 and 10. The seed fixes the random
		// rolls, so one seed gives one battle.
		BattleManager bm = new BattleManager(seed);
		bm.AddCharacter(0, 1, Hero(10));
		bm.AddCharacter(1, 2, Hero(10));
		bm.AddCharacter(2, 3, Hero(10));
		bm.AddCharacter(4, 4, Hero(10));
		bm.AddEnemyWave(1);
		// When noDodge is false the filter passes no one. Otherwise each living character gets
		// DodgeLevel -100 in value, not in baseValue, and the dead placeholders of empty positions
		// are skipped.
		foreach (Character c in bm.GetCharacterList().Where(c => noDodge && !c.IsDead))
		{
			c.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		}
		return bm;
	}

	/// <summary>
	/// The character at pos uses the skill in slot on the given target positions, inside a fresh
	/// Turn 1, and the ActionResult is returned for inspection.
	/// </summary>
	internal static ActionResult Act(BattleManager bm, int pos, int slot, params int[] targets)
	{
		Order o = new Order();
		o.characterID = pos;
		o.skillSlotID = slot;
		o.targets = targets.ToList();
		return bm.GPlayer.DoOrder(new Turn(1), o);
	}

	/// <summary>
	/// Table numbers for a level-10 knight: MaxHP 1450, base Defence 116 and a Defence value 23
	/// higher. An empty position gives a dead placeholder of type None rather than null.
	/// </summary>
	[Fact]
	public void CharacterInitBuildsAttributesSkillsAndPassivesFromTheTables()
	{
		BattleManager bm = NewBattle(1);
		Character knight = bm.GetCharacter(0);
		Assert.Equal(1450, knight.cAttribute.value[CharAttrType.MaxHP]);
		Assert.Equal(116, knight.cAttribute.baseValue[CharAttrType.Defence]);
		Assert.Equal(116 + 23, knight.cAttribute.value[CharAttrType.Defence]);
		Assert.Equal(CharacterElement.FIRE, knight.cAttribute.Element);
		Assert.IsType<EnemySingleSelect>(knight.GetSkillBySlot(0, false));
		Assert.IsType<RoleSelf>(knight.GetSkillBySlot(1, false));
		Assert.True(knight.GetBuff(BuffType.PassiveDefenceUp).IsPassiveSkill());
		Character orc = bm.GetCharacter(7);
		Assert.Equal(1400, orc.cAttribute.HP);
		Assert.Equal(6, orc.Level);
		Assert.NotNull(orc.GetBuff(BuffType.PassiveDefenceUp));
		Assert.Equal(CharacterType.None, bm.GetCharacter(3).cType);
		Assert.True(bm.GetCharacter(3).IsDead);

		// equipment1 names the player's item by its id (77), not by its itemId (1001); wearing
		// that item adds 12 to base Strength.
		GameData.GetInstance().Player = new PPlayer();
		GameData.GetInstance().Player.items = new List<PItem> { new PItem() };
		GameData.GetInstance().Player.items[0].id = 77;
		GameData.GetInstance().Player.items[0].itemId = 1001;
		PCharacter armed = Hero(10);
		armed.equipment1 = 77;
		Character sworded = new BattleManager(1).AddCharacter(0, 1, armed);
		Assert.Equal(knight.cAttribute.baseValue[CharAttrType.Strength] + 12, sworded.cAttribute.baseValue[CharAttrType.Strength]);
	}

	/// <summary>
	/// A mage (type 2) stands at enemy position 6. elementRestrict is 129 when the knight hits the
	/// mage and 69 the other way round, and a miss is reported exactly when damage is 0.
	/// </summary>
	[Fact]
	public void SkillActionDealsDamageWithElementHealsAndCostsMp()
	{
		BattleManager bm = new BattleManager(7);
		Character knight = bm.AddCharacter(0, 1, Hero(10));
		Character priest = bm.AddCharacter(1, 3, Hero(10));
		Character mage = bm.AddCharacter(6, 2, Hero(10));
		ActionResult ar = Act(bm, 0, 0, 6);
		CharacterResult cr = ar.oneTimeResultList[0].chResultList[0];
		Assert.Equal(6, cr.receiverID);
		Assert.Equal(129, cr.debugInfo.elementRestrict);
		Assert.Equal(cr.debugInfo.damage, cr.damage);
		Assert.Equal(mage.cAttribute.value[CharAttrType.MaxHP] - cr.damage, mage.cAttribute.HP);
		Assert.Equal(cr.miss, cr.damage == 0);
		cr = Act(bm, 6, 0, 0).oneTimeResultList[0].chResultList[0];
		Assert.Equal(69, cr.debugInfo.elementRestrict);

		// The priest's slot-1 heal costs 40 MP, so 100 MP leaves 60. With 10 MP, which is under
		// the cost, the skill can no longer be released.
		knight.cAttribute.HP = 500;
		priest.cAttribute.MP = 100;
		ar = Act(bm, 1, 1, 0);
		Assert.Equal(40, ar.costMP);
		Assert.Equal(60, ar.mp);
		cr = ar.oneTimeResultList[0].chResultList[0];
		Assert.Equal(TargetAniType.Healed, cr.aniType);
		Assert.Equal(500 + cr.damage, knight.cAttribute.HP);
		Assert.True(cr.damage > 0);
		priest.cAttribute.MP = 10;
		Assert.False(priest.GetSkillBySlot(1, false).CanBeReleasedByCharacter(priest));
	}

	/// <summary>
	/// Skill 101 offers only the front row 6, 7, 8; 102 takes every enemy, 105 the caster, 106
	/// every living ally, and 107 two different enemies.
	/// </summary>
	[Fact]
	public void SelectorsPickThePositionsTheirNamesSay()
	{
		BattleManager bm = NewBattle(3);
		SkillManager sm = bm.GetSkillManager();
		Assert.Equal(new[] { 6, 7, 8 }, sm.CreateSkill((SkillID)101, 1).GetAllTargetsThatCouldBeSelected(0));
		Assert.Equal(new[] { 6, 7, 8, 10 }, sm.CreateSkill((SkillID)102, 1).GetTargets(0));
		Assert.Equal(new[] { 0 }, sm.CreateSkill((SkillID)105, 1).GetTargets(0));
		Assert.Equal(new[] { 0, 1, 2, 4 }, sm.CreateSkill((SkillID)106, 1).GetTargets(2));
		List<int> two = sm.CreateSkill((SkillID)107, 1).GetTargets(4);
		Assert.Equal(2, two.Distinct().Count());
		Assert.All(two, p => Assert.Contains(p, new[] { 6, 7, 8, 10 }));
		// At 10 HP the mage at position 1 is what skill 103 picks, and a manual pick with 101
		// returns only the chosen position.
		bm.GetCharacter(1).cAttribute.HP = 10;
		Assert.Equal(new[] { 1 }, sm.CreateSkill((SkillID)103, 1).GetTargets(2));
		Assert.Equal(new[] { 8 }, sm.CreateSkill((SkillID)101, 1).GetTargetsManually(8, 0));

		// Built by hand with skill 104's table and then bound by Init. The back-row pick can only
		// be 10, and the any-row pick on ally 1 returns that ally's row 0, 1, 2.
		Skill back = new EnemyRandomSingleInBackRowSelect();
		back.skillTable = SkillReader.GetInstance().GetTable(104, 1);
		back.Init(bm);
		Assert.Equal(new[] { 10 }, back.GetTargets(0));
		Skill row = new AlliesAnyRowSelect();
		row.skillTable = back.skillTable;
		row.Init(bm);
		Assert.Equal(new[] { 0, 1, 2 }, row.GetTargetsManually(1, 0));

		// With the whole front row dead, skill 101 falls back to offering 10.
		foreach (int p in new[] { 6, 7, 8 })
		{
			bm.GetCharacter(p).IsDead = true;
		}
		Assert.Equal(new[] { 10 }, sm.CreateSkill((SkillID)101, 1).GetAllTargetsThatCouldBeSelected(0));
	}

	/// <summary>
	/// Returns the first buff of a skill at level 1, built from the tables.
	/// </summary>
	internal static Buff SkillBuff(BattleManager bm, int skillId)
	{
		return bm.GetSkillManager().CreateSkill((SkillID)skillId, 1).buffList[0];
	}

	/// <summary>
	/// A 100 hit leaves HP whole and the shield at 200, so the shield started at 300. A further 250
	/// spends the last 200, lets 50 through and removes the shield; damage output counts all 350.
	/// </summary>
	[Fact]
	public void ShieldsAbsorbDamageUntilTheyBreak()
	{
		BattleManager bm = NewBattle(5);
		Character priest = bm.GetCharacter(2);
		Character knight = bm.GetCharacter(0);
		Character goblin = bm.GetCharacter(6);
		ActionResult ar = new ActionResult();
		BuffFactory.GetInstance().AddBuffTo(priest, knight, SkillBuff(bm, 106), null, ar, null, BuffTimeType.AfterAction);
		Assert.True(knight.cAttribute.HasProtectedShield);
		int hp = knight.cAttribute.HP;
		goblin.DamageHP(knight, 100, ar, new CharacterResult(), null, AttributeType.Physical);
		Assert.Equal(hp, knight.cAttribute.HP);
		Assert.Equal(200, knight.cAttribute.value[CharAttrType.Shield]);
		goblin.DamageHP(knight, 250, ar, new CharacterResult(), null, AttributeType.Physical);
		Assert.Equal(hp - 50, knight.cAttribute.HP);
		Assert.False(knight.HasBuff(BuffType.ProtectShield));
		Assert.Equal(350, goblin.damageStatistics.damgeOutput);

		Buff holy = BuffFactory.GetInstance().CreateBuff(BuffType.HolyShield);
		holy.buffReceiver = knight;
		knight.AddBuff(holy);
		CharacterResult cr = new CharacterResult();
		goblin.DamageHP(knight, 300, ar, cr, null, AttributeType.Physical);
		Assert.Equal(hp - 50, knight.cAttribute.HP);
		Assert.True(cr.breakHolyShield);
	}

	/// <summary>
	/// Range 50 bounces half of each hit. The knight loses damage * 50 / 100 with integer division,
	/// so 81 gives 40, and the bounce is logged after the hit with the knight as receiver.
	/// </summary>
	[Fact]
	public void ReactiveBuffBouncesDamageBackToTheAttacker()
	{
		BattleManager bm = NewBattle(11);
		Character knight = bm.GetCharacter(0);
		Character goblin = bm.GetCharacter(6);
		goblin.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		Buff bounce = BuffFactory.GetInstance().CreateBuff(BuffType.DamageBounce);
		bounce.SetTriggerType();
		bounce.buffRangeValue = 50;
		bounce.buffCreator = goblin;
		bounce.buffReceiver = goblin;
		goblin.AddBuff(bounce);
		int hp = knight.cAttribute.HP;
		ActionResult ar = Act(bm, 0, 0, 6);
		int damage = ar.oneTimeResultList[0].chResultList[0].damage;
		Assert.True(damage > 0);
		Assert.Equal(hp - damage * 50 / 100, knight.cAttribute.HP);
		Assert.Contains(ar.buffResultAfterHitList, r => r.buff.buffType == BuffType.DamageBounce && r.buff.buffReceiver == knight);
	}

	/// <summary>
	/// winTeam -1 means no winner, and 1 - winTeam is the losing side. Same seed, same battle: the
	/// winner, turn count, log, each slot's HP (0 for empty slots) and the acting order must all
	/// match.
	/// </summary>
	[Fact]
	public void WholeBattleRunsToAWinnerAndTheSameSeedGivesTheSameBattle()
	{
		BattleManager first = NewBattle(42);
		first.GPlayer.Run(50);
		BattleManager second = NewBattle(42);
		second.GPlayer.Run(50);
		Assert.NotEqual(-1, first.GPlayer.winTeam);
		Assert.True(first.IsSideAllDead(1 - first.GPlayer.winTeam));
		Assert.Equal(first.GPlayer.winTeam, second.GPlayer.winTeam);
		Assert.Equal(first.GPlayer.turnList.Count, second.GPlayer.turnList.Count);
		Assert.Equal(first.battleLog, second.battleLog);
		Assert.Equal(first.GetCharacterList().Select(c => c.cType == CharacterType.None ? 0 : c.cAttribute.HP), second.GetCharacterList().Select(c => c.cType == CharacterType.None ? 0 : c.cAttribute.HP));
		Assert.Equal(first.GPlayer.turnList.SelectMany(t => t.actionResultList).Select(a => a.characterID), second.GPlayer.turnList.SelectMany(t => t.actionResultList).Select(a => a.characterID));
	}
	/// <summary>
	/// Before a choice, charType is -1. The Paladin option gives type 5, plus 15, level 40 + 15 =
	/// 55 and skill2Lv 3, and the second skill's dropdown value 1 means level 2.
	/// </summary>
	[Fact]
	public void BattleTestSetupPutsTheChosenCharacterIntoTheTeamCharacterInitReads()
	{
		BattleTestConfigItem item = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<UnityEngine.GameObject>("UI/BattleTestConfigItem")).GetComponent<BattleTestConfigItem>();
		item.uiscript = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<UnityEngine.GameObject>("UI/BattleTestConfig")).GetComponent<BattleTestConfigUIScript>();
		item.Init(1);
		Assert.Equal(-1, LocalTestApp.GetInstance().testChars[1].charType);
		Assert.Equal("1", item.uiscript.posBtns[1].GetComponentInChildren<UnityEngine.UI.Text>().text);
		item.charDropDown.value = item.charDropDown.options.FindIndex(o => o.text.StartsWith("Paladin "));
		LocalTestChar chosen = LocalTestApp.GetInstance().testChars[1];
		Assert.Equal(5, chosen.charType);
		Assert.Equal(15, chosen.pChar.plus);
		Assert.Equal(40 + 15, chosen.pChar.lv);
		Assert.Equal(3, chosen.pChar.skill2Lv);
		item.skillLvDropDown[1].value = 1;
		Assert.Equal(2, chosen.pChar.skill2Lv);
		// With localTest on, AddCharacter ignores the hero passed in and seats the chosen record
		// itself. The flag is reset in finally because later tests share it.
		try
		{
			LocalTestApp.GetInstance().localTest = true;
			Character c = new BattleManager(1).AddCharacter(1, chosen.charType, Hero(1));
			Assert.Same(chosen.pChar, c.pCharacter);
			Assert.Equal(55, c.Level);
			Assert.Equal(2, c.GetSkillBySlot(1, false).lv);
		}
		finally
		{
			LocalTestApp.GetInstance().localTest = false;
		}
	}
}
