using System.Collections.Generic;
using System.Linq;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Xunit;

public class BattleTests
{
	public BattleTests()
	{
		UnityEngine.Debug.enabled = false;
		GameApp.GetInstance().InitConfig();
		LocalTestApp.GetInstance().localTest = false;
		BattleOriginalInfo.GetInstance().BattleType = 0;
	}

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

	// Knight 0, Mage 1, Priest 2, Archer 4 against wave 1: goblin 6, orc 7, goblin 8, shaman 10.
	private static BattleManager NewBattle(long seed)
	{
		BattleManager bm = new BattleManager(seed);
		bm.AddCharacter(0, 1, Hero(10));
		bm.AddCharacter(1, 2, Hero(10));
		bm.AddCharacter(2, 3, Hero(10));
		bm.AddCharacter(4, 4, Hero(10));
		bm.AddEnemyWave(1);
		return bm;
	}

	private static ActionResult Act(BattleManager bm, int pos, int slot, params int[] targets)
	{
		Order o = new Order();
		o.characterID = pos;
		o.skillSlotID = slot;
		o.targets = targets.ToList();
		return bm.GPlayer.DoOrder(new Turn(1), o);
	}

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
	}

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
		bm.GetCharacter(1).cAttribute.HP = 10;
		Assert.Equal(new[] { 1 }, sm.CreateSkill((SkillID)103, 1).GetTargets(2));
		Assert.Equal(new[] { 8 }, sm.CreateSkill((SkillID)101, 1).GetTargetsManually(8, 0));

		Skill back = new EnemyRandomSingleInBackRowSelect();
		back.skillTable = SkillReader.GetInstance().GetTable(104, 1);
		back.Init(bm);
		Assert.Equal(new[] { 10 }, back.GetTargets(0));
		Skill row = new AlliesAnyRowSelect();
		row.skillTable = back.skillTable;
		row.Init(bm);
		Assert.Equal(new[] { 0, 1, 2 }, row.GetTargetsManually(1, 0));

		foreach (int p in new[] { 6, 7, 8 })
		{
			bm.GetCharacter(p).IsDead = true;
		}
		Assert.Equal(new[] { 10 }, sm.CreateSkill((SkillID)101, 1).GetAllTargetsThatCouldBeSelected(0));
	}
}
