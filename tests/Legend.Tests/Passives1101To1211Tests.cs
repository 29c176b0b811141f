using System;
using System.Linq;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Xunit;

public class Passives1101To1211Tests
{
	public Passives1101To1211Tests()
	{
		TestGame.Reset();
		UnityEngine.Debug.enabled = false;
		GameApp.GetInstance().InitConfig();
		LocalTestApp.GetInstance().localTest = false;
		BattleOriginalInfo.GetInstance().BattleType = 0;
	}

	// Knight 0, Mage 1, Priest 2, Archer 4 against goblin 6, orc 7, goblin 8, shaman 10; nobody dodges.
	private static BattleManager NewBattle()
	{
		BattleManager bm = new BattleManager(5);
		int[] heroes = { 1, 2, 3, 0, 4 };
		for (int pos = 0; pos < 5; pos++)
		{
			if (heroes[pos] != 0)
			{
				PCharacter p = new PCharacter();
				p.lv = 10;
				p.skill1Lv = 1;
				p.skill2Lv = 1;
				p.skill3Lv = 1;
				bm.AddCharacter(pos, heroes[pos], p);
			}
		}
		bm.AddEnemyWave(1);
		foreach (Character c in bm.GetCharacterList().Where(c => !c.IsDead))
		{
			c.cAttribute.value[CharAttrType.DodgeLevel] = -100;
		}
		return bm;
	}

	private static Buff Passive(Character c, BuffType type, int x, int y = 0, int z = 0)
	{
		Buff b = BuffFactory.GetInstance().CreateBuff(type);
		b.buffRangeValue = x;
		b.y = y;
		b.buffPercentValue = z;
		b.isPermernent = true;
		b.buffGeneratorType = BuffGeneratorType.PassiveSkillGenerate;
		b.buffCreator = c;
		b.buffReceiver = c;
		b.SetTriggerType();
		c.AddBuff(b);
		return b;
	}

	private static ActionResult Act(BattleManager bm, int pos, int slot, int target)
	{
		Order o = new Order();
		o.characterID = pos;
		o.skillSlotID = slot;
		o.targets = new[] { target }.ToList();
		return bm.GPlayer.DoOrder(new Turn(1), o);
	}

	[Fact]
	public void StatPassivesChangeTheirOwnerAndTheirSides()
	{
		BattleManager bm = NewBattle();
		Character knight = bm.GetCharacter(0);
		Character mage = bm.GetCharacter(1);
		Character goblin = bm.GetCharacter(6);
		Turn turn = new Turn(1);
		Passive(knight, BuffType.SpeedUpAll, 10).DoWhenCreated(null, null, turn);
		Passive(knight, BuffType.SpeedSlowDownAllEnemies, 0, 0, 50).DoWhenCreated(null, null, turn);
		Passive(goblin, BuffType.EarthAlliesCriticalUp, 15).DoWhenCreated(null, null, turn);
		int maxHp = mage.cAttribute.value[CharAttrType.MaxHP];
		Passive(mage, BuffType.MoreHP, 0, 0, 20).DoWhenCreated(null, null, turn);

		Assert.Equal(mage.cAttribute.baseValue[CharAttrType.Speed] + 10, mage.cAttribute.value[CharAttrType.Speed]);
		Assert.Equal(goblin.cAttribute.baseValue[CharAttrType.Speed] - goblin.cAttribute.baseValue[CharAttrType.Speed] / 2, goblin.cAttribute.value[CharAttrType.Speed]);
		Assert.Equal(15, bm.GetCharacter(7).cAttribute.value[CharAttrType.CriticalRatePlus]);
		Assert.Equal(0, bm.GetCharacter(10).cAttribute.value[CharAttrType.CriticalRatePlus]);
		Assert.Equal(maxHp * 120 / 100, mage.cAttribute.value[CharAttrType.MaxHP]);
		Assert.Equal(mage.cAttribute.value[CharAttrType.MaxHP], mage.cAttribute.HP);
	}

	private static int Hit(int target, Action<BattleManager> setup)
	{
		BattleManager bm = NewBattle();
		setup(bm);
		return Act(bm, 0, 0, target).oneTimeResultList[0].chResultList[0].damage;
	}

	[Fact]
	public void PassivesChangeTheDamageOfAHit()
	{
		int plain = Hit(6, bm => { });
		int onBurning = Hit(6, bm =>
		{
			Passive(bm.GetCharacter(0), BuffType.DamageMoreOnWhoIsBurning, 50);
			Buff burn = bm.GetSkillManager().CreateSkill((SkillID)102, 1).buffList[0];
			BuffFactory.GetInstance().AddBuffTo(bm.GetCharacter(1), bm.GetCharacter(6), burn, null, new ActionResult(), null, BuffTimeType.AfterAction);
		});
		int guarded = Hit(6, bm => Passive(bm.GetCharacter(6), BuffType.BePhysicalDamagedLess, 30));
		Assert.InRange(onBurning, plain * 150 / 100 - 2, plain * 150 / 100 + 2);
		Assert.InRange(guarded, plain * 70 / 100 - 2, plain * 70 / 100 + 2);

		int behind = Hit(10, bm => { });
		int shielded = Hit(10, bm => Passive(bm.GetCharacter(10), BuffType.DamageLessWhenBeHitIfAllyInFrontOfMe, 40));
		Assert.InRange(shielded, behind * 60 / 100 - 2, behind * 60 / 100 + 2);
	}

	[Fact]
	public void ReactivePassivesFireOnHitsAndKills()
	{
		BattleManager bm = NewBattle();
		Character knight = bm.GetCharacter(0);
		Character goblin = bm.GetCharacter(6);
		Passive(goblin, BuffType.ColdTheEnemyWhenBeHit, 5);
		Passive(knight, BuffType.TauntWhenMadeAnAttack, 0).turns = 1;
		Passive(knight, BuffType.OneMoreActionWhenMadeAKill, 0);
		Passive(bm.GetCharacter(7), BuffType.RecoverMPWhenAllyBeKilled, 30);
		Buff summon = Passive(bm.GetCharacter(7), BuffType.SummonSkeletonWhenAlliesDead, 11);
		Act(bm, 0, 0, 6);
		Assert.Equal(10 - 5, knight.cAttribute.value[CharAttrType.MPRecovery]);
		Assert.Same(knight, goblin.GetBuff(BuffType.Taunt).buffCreator);
		Assert.Empty(bm.TakeExtraMoves());

		bm.GetCharacter(8).cAttribute.HP = 1;
		bm.GetCharacter(7).cAttribute.MP = 0;
		Act(bm, 0, 0, 8);
		Assert.Equal(new[] { 0 }, bm.TakeExtraMoves());
		Assert.Equal(30, bm.GetCharacter(7).cAttribute.MP);
		summon.DoBeforeTurn(null, null, new Turn(2));
		Assert.False(bm.GetCharacter(8).IsDead);
		Assert.Equal((CharacterType)11, bm.GetCharacter(8).cType);
	}

	[Fact]
	public void ShieldPassivesGiveShieldsOnHitsAndHeals()
	{
		BattleManager bm = NewBattle();
		Character archer = bm.GetCharacter(4);
		Character mage = bm.GetCharacter(1);
		Character knight = bm.GetCharacter(0);
		Passive(archer, BuffType.DoubleShields, 1).DoWhenCreated(null, null, new Turn(1));
		Assert.Equal(1, archer.cAttribute.value[CharAttrType.Shield]);
		Act(bm, 6, 0, 4);
		Assert.True(archer.HasBuff(BuffType.ProtectShield));
		Act(bm, 6, 0, 4);
		Assert.False(archer.HasBuff(BuffType.ProtectShield));

		Passive(mage, BuffType.GetHPShieldAfterBeSingleAttacked, 50);
		Act(bm, 6, 0, 1);
		Assert.Equal(50, mage.cAttribute.value[CharAttrType.Shield]);

		Passive(bm.GetCharacter(2), BuffType.AllyGetShieldWhenBeHealed, 100).DoWhenCreated(null, null, new Turn(1));
		knight.cAttribute.HP = 500;
		bm.GetCharacter(2).cAttribute.MP = 100;
		int healed = Act(bm, 2, 1, 0).oneTimeResultList[0].chResultList[0].damage;
		Assert.True(healed > 0);
		Assert.Equal(healed, knight.cAttribute.value[CharAttrType.Shield]);
	}

	[Fact]
	public void TurnStartPassivesActBeforeTheTurnsActions()
	{
		BattleManager bm = NewBattle();
		Character knight = bm.GetCharacter(0);
		Character mage = bm.GetCharacter(1);
		Character priest = bm.GetCharacter(2);
		Turn turn = new Turn(5);
		foreach (Character c in bm.GetCharacterList().Where(c => !c.IsDead))
		{
			c.cAttribute.MP = 0;
		}
		Passive(knight, BuffType.RandomAllyRecoverMpWhenTurnStart, 30).DoBeforeTurn(null, null, turn);
		Assert.Equal(30, bm.GetCharacterList().Take(6).Where(c => !c.IsDead).Sum(c => c.cAttribute.MP));

		Buff down = bm.GetSkillManager().CreateSkill((SkillID)107, 1).buffList[0];
		BuffFactory.GetInstance().AddBuffTo(bm.GetCharacter(6), mage, down, null, new ActionResult(), null, BuffTimeType.AfterAction);
		Passive(mage, BuffType.ClearOneDebuffBeforeAction, 0).DoBeforeTurn(null, null, turn);
		Assert.False(mage.HasBuff(BuffType.DefDownPercent));
		Assert.Equal(mage.cAttribute.baseValue[CharAttrType.Defence], mage.cAttribute.value[CharAttrType.Defence]);

		Buff raise = Passive(priest, BuffType.RaiseFellowsEverySixTurn, 0, 0, 50);
		knight.cAttribute.HP = 0;
		knight.IsDead = true;
		raise.DoBeforeTurn(null, null, turn);
		Assert.True(knight.IsDead);
		raise.DoBeforeTurn(null, null, new Turn(6));
		Assert.False(knight.IsDead);
		Assert.Equal(knight.cAttribute.value[CharAttrType.MaxHP] / 2, knight.cAttribute.HP);
	}
}
