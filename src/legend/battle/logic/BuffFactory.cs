/*
 * Builds battle buff objects from a BuffType and applies them to characters, recording each
 * visible change in the turn or action results. CreateBuff maps each enum value to its concrete
 * Buff subclass, stamps it with the battle manager and a running sequence number, and fills effect
 * and tip fields from the buff-type table. UpgradeBuff scales a buff's range and percent values by
 * skill level. AddBuffTo picks receivers, filters out immunities, resistances and shields,
 * resolves stacking against buffs of the same type, and installs a fresh copy on each receiver.
 * The add and remove helpers turn each installed or toggled buff into a BuffChangeAfterAction
 * entry routed by timing. One shared instance is used throughout, so SetBattleManager must run
 * before any call that needs battle state.
 */
using System;
using System.Collections.Generic;
using g;
using legend.battle.logic.AI;
using g.formula;
using XConfigTable;
using g.utils;
using g.userfile;
using g.txt;
using legend.ins;
using g.singlton;
using g.debug;
using UnityEngine;
using UnityEngine.UI;
using debugger = g.debug.debugger;
using g.analysis;
using GLib;
using g.txt.converter;
using g.txt.switcher;
using g.battle;

namespace legend.battle.logic
{
	/// <summary>
	/// Holds no state apart from battleManager. Callers reach it through GetInstance, and the
	/// recursive and helper calls inside it also go through GetInstance, so they all use the same
	/// manager.
	/// </summary>
	public class BuffFactory
	{
		public BuffFactory()
		{
			
		}
		
		/// <summary>
		/// Created when the class is initialised. There is no lazy creation and no locking, and
		/// every GetInstance call returns this one object.
		/// </summary>
		protected static BuffFactory instance = new BuffFactory();

		/// <summary>
		/// Stays null until SetBattleManager runs. CreateBuff works without it, but AddBuffTo and
		/// CreatedBuffAddAction dereference it directly.
		/// </summary>
		protected BattleManager battleManager;

		/// <summary>
		/// Replaces the manager for the shared instance, so it should run when a battle is set up
		/// and before buffs are created. Buffs created before this call carry no manager and no
		/// sequence ID.
		/// </summary>
		public void SetBattleManager(BattleManager battleManager)
		{
			this.battleManager = battleManager;
		}
		
		public static BuffFactory GetInstance()
		{
			return instance;
		}
		 
		/// <summary>
		/// Maps each BuffType to its own subclass. A type with no case falls back to a plain Buff,
		/// so an unmapped value still yields a non-null object with default behaviour rather than
		/// an error.
		/// </summary>
		public Buff CreateBuff(BuffType buffType)
		{
			Buff buff = null;
			switch(buffType)
			{
			case BuffType.HitBack:
				buff = new P1001HitBack();
				break;
			case BuffType.ChaseAttack:
				buff = new P1002ChaseAttack();
				break;
			case BuffType.AttackUpByTurnUp:
				buff = new P1003AttackUpByTurnUp();
				break;
			case BuffType.AttackDefenceUpByHpDown:
				buff = new P1004AttackDefenceUpByHpDown();
				break;
			case BuffType.CriticalUpBySpeedHigherThanTarget:
				buff = new P1005CriticalUpBySpeedHigherThanTarget();
				break;
			case BuffType.DamageAcceptDownBySpeedLowerThanAttacker:
				buff = new P1006DamageAcceptDownBySpeedLowerThanAttacker();
				break;
			case BuffType.SpeedUpWhenBeHit:
				buff = new P1007SpeedUpWhenBeHit();
				break;
			case BuffType.ThornHurtTarget:
				buff = new P1008ThornHurtTarget();
				break;
			case BuffType.TauntWhenTurnStart:
				buff = new P1009TauntWhenTurnStart();
				break;
			case BuffType.Charm:
				buff = new P1010Charm();
				break;
			case BuffType.LeaderShip:
				buff = new P1011LeaderShip();
				break;
			case BuffType.DemonsKiller:
				buff = new P1012DemonsKiller();
				break;
			case BuffType.DeityKiller:
				buff = new P1013DeityKiller();
				break;
			case BuffType.HumanKiller:
				buff = new P1014HumanKiller();
				break;
			case BuffType.ElfKiller:
				buff = new P1015ElfKiller();
				break;
			case BuffType.DragonKiller:
				buff = new P1016DragonKiller();
				break;
			case BuffType.MythicalAnimalsKiller:
				buff = new P1017MythicalAnimalsKiller();
				break;
			case BuffType.FirstHand:
				buff = new P1018FirstHand();
				break;
			case BuffType.GoodLuck:
				buff = new P1019GoodLuck();
				break;
			case BuffType.Guard:
				buff = new P1020Guard();
				break;
			case BuffType.Cure:
				buff = new P1021Cure();
				break;
			case BuffType.Steal:
				buff = new P1022Steal();
				break;
			case BuffType.Fury:
				buff = new P1023Fury();
				break;
			case BuffType.SeeThrough:
				buff = new P1024SeeThrough();
				break;
			case BuffType.SlowTheAttacker:
				buff = new P1025SlowTheAttacker();
				break;
			case BuffType.MPRecovery:
				buff  = new P1026MPRecovery();
				break;
			case BuffType.ResistAbnormalBuffPermernent:
				buff  = new P1027ResistAbnormalBuffPermernent();
				break;
			case BuffType.AccuracyUp:
				buff  = new P1028AccuracyUp();
				break;
			case BuffType.MpCostLess:
				buff  = new P1029MpCostLess();
				break;
			case BuffType.SnakeHair:
				buff  = new P1030SnakeHair();
				break;
			case BuffType.Horrible:
				buff  = new P1031Horrible();
				break;
			case BuffType.Purify:
				buff  = new P1032Purify();
				break;
			case BuffType.WipoffBuff:
				buff  = new P1033WipoffBuff();
				break;
			case BuffType.PosionTheAttacker:
				buff  = new P1034PosionTheAttacker();
				break;
			case BuffType.AttackUpWhenMoveFirst:
				buff  = new P1035AttackUpWhenMoveFirst();
				break;
			case BuffType.AttackUpWhenMoveLast:
				buff  = new P1036AttackUpWhenMoveLast();
				break;
			case BuffType.BurnTheAttacker:
				buff  = new P1037BurnTheAttacker();
				break;
			case BuffType.Mutations:
				buff  = new P1038Mutations();
				break;
			case BuffType.NoElementalRestriction:
				buff  = new P1039NoElementalRestriction();
				break;
			case BuffType.TheSniper:
				buff  = new P1040TheSniper();
				break;
			case BuffType.AnotherAttack:
				buff  = new P1041AnotherAttack();
				break;
			case BuffType.StrongShieldProtectBehind:
				buff  = new P1042StrongShieldProtectBehind();
				break;
			case BuffType.LuckyOnePointHpLeftWhenDying:
				buff  = new P1043LuckyOnePointHpLeftWhenDying();
				break;
			case BuffType.DieTogether:
				buff  = new P1044DieTogether();
				break;
			case BuffType.JointAttack:
				buff  = new P1045JointAttack();
				break;
			case BuffType.Flying:
				buff  = new P1046Flying();
				break;
			case BuffType.AttackDefenceUpWhenKillsSomeone:
				buff  = new P1047AttackDefenceUpWhenKillsSomeone();
				break;
			case BuffType.AttackDefenceUpWhenAliesDie:
				buff  = new P1048AttackDefenceUpWhenAliesDie();
				break;
			case BuffType.ReboundTheLongRangeDamage:
				buff  = new P1049ReboundTheLongRangeDamage();
				break;
			case BuffType.ShareDamageToAlies:
				buff  = new P1050ShareDamageToAlies();
				break;
			case BuffType.AttackDefenceUpWhenInDebuff:
				buff  = new P1051AttackDefenceUpWhenInDebuff();
				break;
			case BuffType.WithoutAMiss:
				buff  = new P1052WithoutAMiss();
				break;
			case BuffType.FireBody:
				buff  = new P1053FireBody();
				break;
			case BuffType.WaterBody:
				buff  = new P1054WaterBody();
				break;
			case BuffType.EarthBody:
				buff  = new P1055EarthBody();
				break;
			case BuffType.AirBody:
				buff  = new P1056AirBody();
				break;
			case BuffType.LightBody:
				buff  = new P1057LightBody();
				break;
			case BuffType.DarkBody:
				buff  = new P1058DarkBody();
				break;
			case BuffType.HolyBody:
				buff  = new P1059HolyBody();
				break;
			case BuffType.Criticals:
				buff  = new P1060Criticals();
				break;
			case BuffType.PassiveDodgeUp:
				buff  = new P1061PassiveDodgeUp();
				break;
			case BuffType.DodgeUpWhenAtSides:
				buff  = new P1062DodgeUpWhenAtSides();
				break;
			case BuffType.DefenceUpWhenInTheMiddle:
				buff  = new P1063DefenceUpWhenInTheMiddle();
				break;
			case BuffType.Reborn:
				buff  = new P1064Reborn();
				break;
			case BuffType.Genius:
				buff  = new P1065Genius();
				break;
			case BuffType.DeEnemiesByTurnUp:
				buff  = new P1066DeEnemiesByTurnUp();
				break;
			case BuffType.MagicShield:
				buff  = new P1067MagicShield();
				break;
			case BuffType.ReflectAbNormalStatus:
				buff  = new P1068ReflectAbNormalStatus();
				break;
			case BuffType.DefenceUpWhenBeAttacked:
				buff  = new P1069DefenceUpWhenBeAttacked();
				break;
			case BuffType.AttackUpWhenBeAttacked:
				buff  = new P1070AttackUpWhenBeAttacked();
				break;
			case BuffType.RecoverHPMPWhenMakeAnKilling:
				buff  = new P1071RecoverHPMPWhenMakeAnKilling();
				break;
			case BuffType.BetterRecover:
				buff  = new P1072BetterRecover();
				break;
			case BuffType.EnhanceTheOneInFrontOfMe:
				buff  = new P1073EnhanceTheOneInFrontOfMe();
				break;
			case BuffType.RecoverHPAfterOneBattleSection:
				buff  = new P1074RecoverHPAfterOneBattleSection();
				break;
			case BuffType.EnhanceSelfIfOnlyOneInARow:
				buff  = new P1075EnhanceSelfIfOnlyOneInARow();
				break;
			case BuffType.MoreMPInitials:
				buff  = new P1076MoreMPInitials();
				break;
			case BuffType.DamageUpWhenTargetIsWeaker:
				buff  = new P1077DamageUpWhenTargetIsWeaker();
				break;
			case BuffType.DamageUpWhenTargetIsStronger:
				buff  = new P1078DamageUpWhenTargetIsStronger();
				break;
			case BuffType.PosionThemAllWhenBeKilled:
				buff  = new P1079PosionThemAllWhenBeKilled();
				break;
			case BuffType.PassiveAttackUp:
				buff  = new P1080PassiveAttackUp();
				break;
			case BuffType.PassiveDefenceUp:
				buff  = new P1081PassiveDefenceUp();
				break;
			case BuffType.PassiveSpeedUp:
				buff  = new P1082PassiveSpeedUp();
				break;
			case BuffType.DisableHisPassiveSkillsWhenHitHim:
				buff  = new P1084DisableHisPassiveSkillsWhenHitHim();
				break;
			case BuffType.DrainHPWhenDoNormalAttack:
				buff  = new P1085DrainHPWhenDoNormalAttack();
				break;
			case BuffType.EnhanceMaxHPOnLeftAndRight:
				buff  = new P1086EnhanceMaxHPOnLeftAndRight();
				break;
			case BuffType.AttackUpWhenAllieDies:
				buff  = new P1087AttackUpWhenAllieDies();
				break;
			case BuffType.AllAllisAttackUpForFirst3Turns:
				buff  = new P1088AllAllisAttackUpForFirst3Turns();
				break;
			case BuffType.AttackUpForFirst3Turns:
				buff  = new P1089AttackUpForFirst3Turns();
				break;
			case BuffType.Pierce:
				buff  = new P1090Pierce();
				break;
			case BuffType.EnhanceMaxHPWhenInFirstRow:
				buff  = new P1091EnhanceMaxHPWhenInFirstRow();
				break;
			case BuffType.AttackUpWhenEnemiesMoreThanUs:
				buff  = new P1092AttackUpWhenEnemiesMoreThanUs();
				break;
			case BuffType.ImmuneMagicAttack:
				buff  = new P1093ImmuneMagicAttack();
				break;
			case BuffType.ImmunePhysicalAttack:
				buff  = new P1094ImmunePhysicalAttack();
				break;
			case BuffType.HitBackNormalAttack:
				buff  = new P1095HitBackNormalAttack();
				break;
			case BuffType.ExplodeWhenDies:
				buff  = new P1096ExplodeWhenDies();
				break;
			case BuffType.MPRecoverUpWhenEnemiesFewer:
				buff  = new P1097MPRecoverUpWhenEnemiesFewer();
				break;
			case BuffType.HitbackWhenAlliesInTheRowBeHit:
				buff  = new P1099HitbackWhenAlliesInTheRowBeHit();
				break;
			case BuffType.DamageMoreWhenTargetHPIsFull:
				buff  = new P1100DamageMoreWhenTargetHPIsFull();
				break;
			case BuffType.DamageLessWhenBeHitIfAllyInFrontOfMe:
				buff  = new P1101DamageLessWhenBeHitIfAllyInFrontOfMe();
				break;
			case BuffType.TauntWhenMadeAnAttack:
				buff  = new P1103TauntWhenMadeAnAttack();
				break;
			case BuffType.DoubleShields:
				buff  = new P1104DoubleShields();
				break;
			case BuffType.RecoverMPWhenMadeNormalAttack:
				buff  = new P1105RecoverMPWhenMadeNormalAttack();
				break;
			case BuffType.WeakenHealAfterAttack:
				buff  = new P1107WeakenHealAfterAttack();
				break;
			case BuffType.ClearOneDebuffBeforeAction:
				buff = new P1108ClearDebuffBeforeAction();
				break;
			case BuffType.CostLessMpTheSameRowAlly:
				buff  = new P1109CostLessMpTheSameRowAlly();
				break;
			case BuffType.DamageMoreOnAbnormals:
				buff  = new P1110DamageMoreOnAbnormals();
				break;
			case BuffType.ShareDamageWithSameRowAlly:
				buff = new P1113ShareDamageWithSameRowAlly();
				break;
			case BuffType.RecoverMPWhenAllyBeKilled:
				buff  = new P1116RecoverMPWhenAllyBeKilled();
				break;
			case BuffType.MagicDamageLessOnSameRowAlly:
				buff  = new P1121MagicDamageLessOnSameRowAlly();
				break;
			case BuffType.DamageUpByTurnFromSameRowAlly:
				buff  = new P1122DamageUpByTurnFromSameRowAlly();
				break;
			case BuffType.HumanDefencUpAllAllies:
				buff  = new P1125HumanDefencUpAllAllies();
				break;
			case BuffType.MakeTargetDamageLessThisTurnAfterAttackIt:
				buff = new P1132MakeTargetDamageLessThisTurnAfterAttackIt();
				break;
			case BuffType.ShieldOneMoreTurnAfterNormalAttack:
				buff  = new P1136ShieldOneMoreTurnAfterNormalAttack();
				break;
			case BuffType.RecoverAllyHPAfterSkillOnHim:
				buff  = new P1137RecoverAllyHPAfterSkillOnHim();
				break;
			case BuffType.RecoverAllyMPAfterSkillOnHim:
				buff  = new P1138RecoverAllyMPAfterSkillOnHim();
				break;
			case BuffType.AlliesAttackUpWhoMoveAfterSelf:
				buff  = new P1140AlliesAttackUpWhoMoveAfterSelf();
				break;
			case BuffType.MoreHP:
				buff  = new P1143MoreHP();
				break;
			case BuffType.GetHPShieldAfterBeSingleAttacked:
				buff  = new P1144GetHPShieldAfterBeSingleAttacked();
				break;
			case BuffType.DamageMoreOnWhoMpIsLow:
				buff  = new P1146DamageMoreOnWhoMpIsLow();
				break;
			case BuffType.DamageMoreOnWhoIsBurning:
				buff  = new P1148DamageMoreOnWhoIsBurning();
				break;
			case BuffType.HealMoreWhenAllyHPIsLow:
				buff  = new P1150HealMoreWhenAllyHPIsLow();
				break;
			case BuffType.CostLessMpWhenHPIsLow:
				buff  = new P1153CostLessMpWhenHPIsLow();
				break;
			case BuffType.GetHealedMore:
				buff = new P1155GetHealedMore();
				break;
			case BuffType.DamageMoreOnEnemyNotMovedYet:
				buff  = new P1156DamageMoreOnEnemyNotMovedYet();
				break;
			case BuffType.PysicalDamagedLessOnNeibours:
				buff  = new P1158PysicalDamagedLessOnNeibours();
				break;
			case BuffType.RandomAllyAttackUpWhenBeSingleAttacked:
				buff  = new P1159RandomAllyAttackUpWhenBeSingleAttacked();
				break;
			case BuffType.DamageMoreOnSleepings:
				buff  = new P1160DamageMoreOnSleepings();
				break;
			case BuffType.AllyGetShieldWhenBeHealed:
				buff = new P1161AllyGetShieldWhenBeHealed();
				break;
			case BuffType.AttackUpWhenAbnormalsGone:
				buff  = new P1162AttackUpWhenAbnormalsGone();
				break;
			case BuffType.FireDefence:
				buff  = new P1164FireDefence();
				break;
			case BuffType.SpeedUpAll:
				buff  = new P1165SpeedUpAll();
				break;
			case BuffType.DamageAllWhenBattleStart:
				buff  = new P1166DamageAllWhenBattleStart();
				break;
			case BuffType.DamageMoreOnInteLowThanSelf:
				buff  = new P1167DamageMoreOnInteLowThanSelf();
				break;
			case BuffType.DamageMoreOnMale:
				buff  = new P1168DamageMoreOnMale();
				break;
			case BuffType.DrainMpWhenAttack:
				buff  = new P1169DrainMpWhenAttack();
				break;
			case BuffType.CriticalDamageMoreAndBeDamagedMore:
				buff  = new P1170CriticalDamageMoreAndBeDamagedMore();
				break;
			case BuffType.FireAlliesDamageMore:
				buff  = new P1171FireAlliesDamageMore();
				break;
			case BuffType.WaterAlliesDamagedLess:
				buff  = new P1172WaterAlliesDamagedLess();
				break;
			case BuffType.EarthAlliesCriticalUp:
				buff  = new P1173EarthAlliesCriticalUp();
				break;
			case BuffType.WindAlliesDodgeUp:
				buff  = new P1174WindAlliesDodgeUp();
				break;
			case BuffType.DamageUpWhenDodge:
				buff  = new P1175DamageUpWhenDodge();
				break;
			case BuffType.DamageMoreOnEnemyWhoHpHigh:
				buff  = new P1176DamageMoreOnWhoHpHigh();
				break;
			case BuffType.DoubleDamageForWaterBoss:
				buff  = new P1177DoubleDamageForWaterBoss();
				break;
			case BuffType.ColdTheEnemyWhenBeHit:
				buff  = new P1178ColdTheEnemyWhenBeHit();
				break;
			case BuffType.RaiseFellowsEverySixTurn:
				buff  = new P1179RaiseFellowsEverySixTurn();
				break;
			case BuffType.ImmuneDebuffAndEnhanceAttack:
				buff  = new P1180ImmuneDebuffAndEnhanceAttack();
				break;
			case BuffType.EnhanceWaterAllies:
				buff  = new P1181EnhanceWaterAllies();
				break;
			case BuffType.AllDownResistenceWhenDies:
				buff  = new P1182AllDownResistenceWhenDies();
				break;
			case BuffType.DrainDefenceAndAttackUp:
				buff  = new P1183DrainDefenceAndAttackUp();
				break;
			case BuffType.LifeLink:
				buff  = new P1184LifeLink();
				break;
			case BuffType.AttackUpAndCriticalHitMoreEnemy:
				buff  = new P1185AttackUpAndCriticalHitMoreEnemy();
				break;
			case BuffType.AttributeUpByTeamTalent:
				buff  = new P1186AttributeUpByTeamTalent();
				break;
			case BuffType.BePhysicalDamagedLess:
				buff  = new P1187BePhysicalDamagedLess();
				break;
			case BuffType.SpeedSlowDownAllEnemies:
				buff  = new P1188SpeedSlowDownAllEnemies();
				break;
			case BuffType.BeMagicalDamagedLess:
				buff  = new P1189BeMagicalDamagedLess();
				break;
			case BuffType.OneMoreActionWhenMadeAKill:
				buff  = new P1190OneMoreActionWhenMadeAKill();
				break;
			case BuffType.DodgeUpAndMakeDamageWhenDodge:
				buff  = new P1191DodgeUpAndMakeDamageWhenDodge();
				break;
			case BuffType.NoMissAndMakeExtraDamage:
				buff  = new P1192NoMissAndMakeExtraDamage();
				break;
			case BuffType.HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead:
				buff = new P1193HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead();
				break;
			case BuffType.NormalAttackDamageLess:
				buff  = new P1194NormalAttackDamageLess();
				break;
			case BuffType.SummonSkeletonWhenAlliesDead:
				buff  = new P1196SummonSkeletonWhenAlliesDead();
				break;
			case BuffType.MpRecoverWhenSkeletonAllieDies:
				buff  = new P1197MpRecoverWhenSkeletonAllieDies();
				break;
			case BuffType.AttackUpWhenExistSkeletonAllies:
				buff  = new P1198AttackUpWhenExistSkeletonAllies();
				break;
			case BuffType.AttackUpInBackRow:
				buff  = new P1199AttackUpInBackRow();
				break;
			case BuffType.AttackUpWhenHealthyAndDamageDownWhenUnhealthy:
				buff  = new P1200AttackUpWhenHealthyAndDamageDownWhenUnhealthy();
				break;
			case BuffType.HpRateHighestAllyBeHitWhenAoe:
				buff  = new P1201HpRateHighestAllyBeHitWhenAoe();
				break;
			case BuffType.RandomAllyAttackUpWhenTurnStart:
				buff = new P1202RandomAllyAttackUpWhenTurnStart();
				break;
			case BuffType.RandomAllyDefenceAndResistanceUpWhenTurnStart:
				buff = new P1203RandomAllyDefenceAndResistanceUpWhenTurnStart();
				break;
			case BuffType.RandomAllyRecoverMpWhenTurnStart:
				buff = new P1204RandomAllyRecoverMpWhenTurnStart();
				break;
			case BuffType.SameRowAlliesAttackRecoverHp:
				buff  = new P1205SameRowAlliesAttackRecoverHp();
				break;
			case BuffType.MoveAgainWhenElementRestrain:
				buff = new P1206MoveAgainWhenElementRestrain();
				break;
			case BuffType.ColdImmune:
				buff = new P1210ColdImmune();
				break;

			case BuffType.ColdEnemyWhenAttack:
				buff = new P1211ColdEnemyWhenAttack();
				break;

			case BuffType.DamageUpToDefChar:
				buff = new P1212DamageUpToDefChar();
				break;

			case BuffType.RecoverHpEveryTurnByLv:
				buff = new P1213RecoverHpEveryTurnByLv();
				break;

			case BuffType.MoreMpIniAndRecovery:
				buff = new P1214MoreMpInitAndRecovery();
				break;

			case BuffType.EnhanceSkill4:
				buff = new P1215EnhanceSkill4();
				break;

			case BuffType.AlliesPosionedImmune:
				buff = new P1216AlliesPosionedImmune();
				break;

			case BuffType.RecoverHpWhenAnyOneDies:
				buff = new P1217RecoverHpWhenAnyOneDies();
				break;
			case BuffType.IntelAdd1000:
				buff = new P1218IntelAdd1000();
				break;
			case BuffType.MoreInitHp:
				buff = new P1228MoreInitHp();
				break;
			case BuffType.MoreCureEffect:
				buff = new P1229MoreCureEffect();
				break;
			case BuffType.RecoverHpWhenAlliesUnderAttack:
				buff = new P1230RecoverHpWhenAlliesUnderAttack();
				break;
			
			case BuffType.AttUpPercent:
				buff = new B01AttUpPercent();
				break;
			case BuffType.AttUpAbs:
				buff = new B02AttUpAbs();
				break;
			case BuffType.DefUpPercent:
				buff = new B03DefUpPercent();
				break;
			case BuffType.DefUpAbs:
				buff = new B04DefUpAbs();
				break;
			case BuffType.MagAttUpPercent:
				buff = new B05MagAttUpPercent();
				break;
			case BuffType.MagAttUpAbs:
				buff = new B06MagAttUpAbs();
				break;
			case BuffType.MagDefUpPercent:
				buff = new B07MagDefUpPercent();
				break;
			case BuffType.MagDefUpAbs:
				buff = new B08MagDefUpAbs();
				break;
			case BuffType.SpeedUpPercent:
				buff = new B09SpeedUpPercent();
				break;
			case BuffType.SpeedUpAbs:
				buff = new B10SpeedUpAbs();
				break;
			case BuffType.AttDownPercent:
				buff = new B11AttDownPercent();
				break;
			case BuffType.AttDownAbs:
				buff = new B12AttDownAbs();
				break;
			case BuffType.DefDownPercent:
				buff = new B13DefDownPercent();
				break;
			case BuffType.DefDownAbs:
				buff = new B14DefDownAbs();
				break;
			case BuffType.MagAttDownPercent:
				buff = new B15MagAttDownPercent();
				break;
			case BuffType.MagAttDownAbs:
				buff = new B16MagAttDownAbs();
				break;
			case BuffType.MagDefDownPercent:
				buff = new B17MagDefDownPercent();
				break;
			case BuffType.MagDefDownAbs:
				buff = new B18MagDefDownAbs();
				break;
			case BuffType.SpeedDownPercent:
				buff = new B19SpeedDownPercent();
				break;
			case BuffType.SpeedDownAbs:
				buff = new B20SpeedDownAbs();
				break;
			case BuffType.CriticalUp:
				buff = new B21CriticalUp();
				break;
			case BuffType.DodgeUp:
				buff = new B22DodgeUp();
				break;
			case BuffType.RecoveryUp:
				buff = new B24RecoveryUp();
				break;
			case BuffType.ClearAbnormalBuff:
				buff = new B27ClearAbnormalBuff();
				break;
			case BuffType.ResistAbnormalBuff:
				buff = new B30ResistAbnormalBuff();
				break;
			case BuffType.Posion:
				buff = new B34Posion();
				break;
			case BuffType.Burn:
				buff = new B35Burn();
				break;
			case BuffType.Stone:
				buff = new B36Stone();
				break;
			case BuffType.Freeze:
				buff = new B37Freeze();
				break;
			case BuffType.Sleep:
				buff = new B38Sleep();
				break;
			case BuffType.Dizzy:
				buff = new B39Dizzy();
				break;
			case BuffType.Blind:
				buff = new B40Blind();
				break;
			case BuffType.Chaos:
				buff = new B41Chaos();
				break;
			case BuffType.DrainHPByDamagePercent:
				buff = new B42DrainHPByDamagePercent();
				break;
			case BuffType.RecoverHPAfterAction:
				buff = new B43RecoverHPAfterAction();
				break;
			case BuffType.RecoverMPAfterAction:
				buff = new B44RecoverMPAfterAction();
				break;
			case BuffType.DrainMP:
				buff = new B45DrainMP();
				break;
			case BuffType.SleepNightmare:
				buff = new B46SleepNightmare();
				break;
			case BuffType.AttackNow:
				buff = new B47AttackNow();
			    break;
			case BuffType.Transformer:
				buff = new B48Transformer();
				break;
			case BuffType.BurnMP:
				buff = new B49BurnMP();
				break;
			case BuffType.FireResist:
				buff = new B50FireResist();
				break;
			case BuffType.WaterResist:
				buff = new B51WaterResist();
				break;
			case BuffType.EarthResist:
				buff = new B52EarthResist();
				break;
			case BuffType.WindResist:
				buff = new B53WindResist();
				break;
			case BuffType.LightResist:
				buff = new B54LightResist();
				break;
			case BuffType.DarkResist:
				buff = new B55DarkResist();
				break;
			case BuffType.CopyDebuffToTheOneBehind:
				buff = new B56CopyDebuffToTheOneBehind();
				break;
			case BuffType.NoDodge:
				buff = new B57NoDodge();
				break;
			case BuffType.Curse:
				buff = new B58Curse();
				break;
			case BuffType.NormalAttackOnly:
				buff = new B59NormalAttackOnly();
				break;
			case BuffType.HPBomb:
				buff = new B60HPBomb();
				break;
			case BuffType.DamageUseAllMp:
				buff = new B61DamageUseAllMp();
				break;
			case BuffType.DamageSecondShot:
				buff = new B62DamageSecondShot();
				break;
			case BuffType.DamageMoreBaseOnTargetMP:
				buff = new B63DamageMoreBaseOnTargetMP();
				break;
			case BuffType.BeDamagedAfterActionBaseOnSpeed:
				buff = new B64BeDamagedAfterActionBaseOnSpeed();
				break;
			case BuffType.DamageHP:
				buff = new B65DamageHP();
				break;
			case BuffType.AccuracyDown:
				buff = new B66AccuracyDown();
				break;
			case BuffType.ClearNBuff:
				buff = new B67ClearNBuff();
				break;
			case BuffType.ClearNDebuff:
				buff = new B68ClearNDebuff();
				break;
			case BuffType.Invincible:
				buff = new B69Invincible();
				break;
			case BuffType.ClearBurn:
				buff = new B70ClearBurn();
				break;
			case BuffType.SpeedToZero:
				buff = new B71SpeedToZero();
				break;
			case BuffType.RandomAllySecondAttack:
				buff = new B72RandomAllySecondAttack();
				break;
			case BuffType.RecoverHPNow:
				buff = new B73RecoverHPNow();
				break;
			case BuffType.DamageMoreIfTargetHpNotSoMuch:
				buff = new B74DamageMoreIfTargetHpNotSoMuch();
				break;
			case BuffType.CostExtraMP:
				buff = new B75CostExtraMP();
				break;
			case BuffType.RandomSpecialStatus:
				buff = new B76RandomSpecialStatus();
				break;
			case BuffType.BeHealedForbiden:
				buff = new B77BeHealedForbiden();
				break;
			case BuffType.RecoverMPNow:
				buff = new B78RecoverMPNow();
				break;
			case BuffType.ProtectShield:
				buff = new B79ProtectShield();
				break;
			case BuffType.WeakenHeal:
				buff = new B80WeakenHeal();
				break;
			case BuffType.ReturnMP:
				buff = new B81ReturnMP();
				break;
			case BuffType.BiteSelf:
				buff = new B82BiteSelf();
				break;
			case BuffType.LessMpRecover:
				buff = new B83LessMpRecover();
				break;
			case BuffType.MoveAgain:
				buff = new B87MoveAgain();
				break;
			case BuffType.ReduceMpNow:
				buff = new B88ReduceMpNow();
				break;
			case BuffType.AttackerPhysicalDamageAdded:
				buff = new B89AttackerPhysicalDamageAdded();
				break;
			case BuffType.AttackerMagicDamageAdded:
				buff = new B90AttackerMagicDamageAdded();
				break;
			case BuffType.DefenderPhysicalDamageReduce:
				buff = new B91DefenderPhysicalDamageReduce();
				break;
			case BuffType.DefenderMagicDamageReduce:
				buff = new B92DefenderMagicDamageReduce();
				break;
			case BuffType.AttackerPhysicalDamageLess:
				buff = new B93AttackerPhysicalDamageLess();
				break;
			case BuffType.AttackerMagicDamageLess:
				buff = new B94AttackerMagicDamageLess();
				break;
			case BuffType.DefenderPhysicalDamagedMore:
				buff = new B95DefenderPhysicalDamagedMore();
				break;
			case BuffType.DefenderMagicDamagedMore:
				buff = new B96DefenderMagicDamagedMore();
				break;
			case BuffType.DrainHpAbility:
				buff = new B97DrainHpAbility();
				break;
			case BuffType.SetHpToFixedRatio:
				buff = new B98SetHpTo();
				break;
			case BuffType.SpeedDown:
				buff = new B99SpeedDown();
				break;
			case BuffType.SpeedUpOverlay:
				buff = new B107SpeedUp();
				break;
			case BuffType.HolyShield:
				buff = new B108HolyShield();
				break;
			case BuffType.Giant:
				buff = new B111Giant();
				break;
			case BuffType.MisLead:
				buff = new B113MissLead();
				break;
			case BuffType.GuardAlly:
				buff = new B114Guard();
				break;
			case BuffType.BeGuarded:
				buff = new B115BeGuarded();
				break;
			case BuffType.DarkShield:
				buff = new B116DarkShield();
				break;
			case BuffType.DropStoneToWell:
				buff = new B117DropStoneToWell();
				break;
			case BuffType.ReduceResistence:
				buff = new B118ReduceResistence();
				break;
			case BuffType.DamageBounce:
				buff = new B119DamageBounce();
				break;
			case BuffType.BigShield:
				buff = new B120TeamProtectCover();
				break;
			case BuffType.SaveDamage:
				buff = new B124SaveDamagesAndGiveBackToEnemies();
				break;
			case BuffType.ShareMpAndInverseHisHPMP:
				buff = new B121ShareMPAndInverseHisHPMP();
				break;
			case BuffType.RandomBuff:
				buff = new B122RandomBuff();
				break;
			case BuffType.HpDamageAndDrainHp:
				buff = new B123HpDamageAndDrainHp();
				break;
			case BuffType.SummonServant:
				buff = new B125SummonServant();
				break;
			case BuffType.BoomSelf:
				buff = new B126BoomSelf();
				break;
            case BuffType.DrainMp129:
	            buff = new B129DrainMp();
	            break;
            case BuffType.RecoverMp130:
	            buff = new B130AddMp();
	            break;
            case BuffType.DamageByDefOrResistence:
	            buff = new B131DamageByDefOrResistence();
	            break;
			case BuffType.UpDefOrResistence:
				buff = new B132UpDefenceAndResitence();
				break;
            case BuffType.MoveAgainWhenBeHit:
	            buff = new B137WhenBeHitMoveAgain();
	            break;
			case BuffType.HealEnemy50Percent:
				buff = new B138HealEnemy50Percent();
				break;
            case BuffType.IntAdd:
	            buff = new B139IntelAdd();
	            break;
            case BuffType.SecondDamageByCondition:
	            buff = new B143SecondDamage();
	            break;
            case BuffType.DefenceDamage:
	            buff = new B150DefenceDamage();
	            break;
            case BuffType.CriticalUp100:
	            buff = new B152CriticalUpWhenCold();
	            break;
			case BuffType.LessMpRecover154:
				buff = new B154LessMpRecover();
				break;
			case BuffType.Taunt:
				buff = new B501Taunt();
				break;
			case BuffType.MagicPhysicalShiled:
				buff = new B502MagicPhysicalShiled();
				break;
			case BuffType.CurseDead:
				buff = new B502CurseDead();
				break;
            case BuffType.AttributeRecoveryEveryTurnStart:
            	buff = new X19000AttributeRecoveryEveryTurnStart();
                break;
			case BuffType.AttributeRecoveryEveryTurnEnd:
				buff = new X19001AttributeRecoveryEveryTurnEnd();
				break;
			default:
				// Reached for any enum value without a case above; the plain Buff still gets its
				// type, sequence ID and table fields below.
				buff = new Buff();
				break;
			}

			// Set after construction so every subclass, and the default Buff, carries the
			// requested type; none of the constructors here receive it.
			buff.buffType = buffType;
			// Each buff made while a manager is set takes the current buffSequenceID and advances
			// it, so IDs rise in creation order: with the counter at 40, this buff gets 40 and the
			// next gets 41. The copies made in AddBuffTo and in both change helpers go through
			// here too, so they also consume numbers.
			if (battleManager != null)
			{
				buff.battleManager = battleManager;
				buff.buffSequenceID = battleManager.buffSequenceID++;
			} 

			// If the table has no row for this type, the effect type, effect kind and the three
			// tip fields keep their defaults.
			var buffTypeTable = BuffTypeReader.GetInstance().GetTable((int)buffType);
			if (buffTypeTable != null)
			{
				buff.effectType = buffTypeTable.effect_type;
				buff.buffEffect = buffTypeTable.buff_effect;
				buff.buffTipApp = buffTypeTable.work;
				buff.buffTipGen = buffTypeTable.gen;
				buff.buffTipRemove = buffTypeTable.dis;
			}
			return buff;
		}
		
		/// <summary>
		/// Scales a buff's stored values for skill levels above 1. The table's upgrade_row chooses
		/// range, percent or both, and its increase field chooses linear (1) or compound (2)
		/// growth. A level of 1 or lower, or any other increase value, leaves the buff untouched.
		/// </summary>
		public void UpgradeBuff(TXTFactory.TXTbuff buffTable, Buff buff, int skillLv)
		{
			if (skillLv > 1)
			{
				if (buffTable.upgrade_row == (int) BuffUpgradeRow.Range ||
					buffTable.upgrade_row == (int) BuffUpgradeRow.RangeAndPercent)
				{
					if (buffTable.increase == 1)
					{
						// Linear growth adds one upgrade_value step per level beyond the first.
						// For example, range 100 with upgrade_value 20 at skillLv 3 gives 100 + 20
						// * 2 = 140.
						buff.buffRangeValue += (buffTable.upgrade_value * (skillLv - 1));
					}
					else if (buffTable.increase == 2)
					{
						// Compound growth works in fix64, reading upgrade_value as parts per 10000
						// and applying it once per extra level. For example, range 100 with
						// upgrade_value 11000 at skillLv 3 gives 110, then 121. The multiply
						// happens before the divide, and the final cast to int drops any fraction.
						fix64 buffRangeValueF = buff.buffRangeValue;
						for (int i = 0; i < skillLv - 1; i++)
						{
							buffRangeValueF = buffRangeValueF * buffTable.upgrade_value / 10000;
						}

						buff.buffRangeValue = (int)(buffRangeValueF);
					}
				}

				if (buffTable.upgrade_row == (int) BuffUpgradeRow.Percent ||
					buffTable.upgrade_row == (int) BuffUpgradeRow.RangeAndPercent)
				{
					if (buffTable.increase == 1)
					{
						// Same linear rule as the range value, applied to the percent value
						// independently; with RangeAndPercent both values grow by the same
						// upgrade_value.
						buff.buffPercentValue += (buffTable.upgrade_value * (skillLv - 1));
					}
					else if (buffTable.increase == 2)
					{
						// Same compound rule as the range value. An upgrade_value below 10000
						// shrinks the value at each level: 5000 halves it, so 80 at skillLv 3 ends
						// as 20.
						fix64 buffPercentValueF = buff.buffPercentValue;
						for (int i = 0; i < skillLv - 1; i++)
						{
							buffPercentValueF = buffPercentValueF * buffTable.upgrade_value / 10000;
						}

						buff.buffPercentValue = (int)(buffPercentValueF);
					}
				}
			}
		}

		/// <summary>
		/// Applies a template buff, created by c1 (the acting character) with skill target c2, to
		/// every receiver chosen by buff.buffTarget. The template itself is never attached; each
		/// receiver that passes the checks gets a fresh copy. cr supplies critical-hit and shield
		/// data, ar and turn collect the results, and timeType decides whether results go to the
		/// turn-start list or to the action's lists.
		/// </summary>
		public void AddBuffTo(Character c1, Character c2, Buff buff, CharacterResult cr, ActionResult ar, Turn turn,BuffTimeType timeType)
		{
			Debug.Log("AddBuffTo");
			List<Character> receivers = new List<Character>();
			
			Character buffThirdTarget = null;
			// Set on the template so the copies made later through CopyBuffDataFrom start from it,
			// whichever receivers are picked below.
			buff.skillTarget = c2;
			if (buff.buffTarget == BuffTarget.Self)
			{
				receivers.Add(c1);
			}
			else if(buff.buffTarget == BuffTarget.SelectedTarget)
			{
				receivers.Add(c2);
			}
			else if (buff.buffTarget == BuffTarget.CriticalHitTarget)
			{
				// A buff aimed only at critical-hit targets is dropped entirely when this hit was
				// not critical. cr is read without a null check on this path.
				if (cr.isCriticalHit)
				{
					receivers.Add(c2);	
				}
				else
				{
					return;
				}
				
			}
			else if (buff.buffTarget == BuffTarget.HitTarget)
			{
				receivers.Add(c2);
			}
			else if (buff.buffTarget == BuffTarget.MinHpAlly)
			{
				// The three Min* choices ask the battle manager for a single ally of c1 by lowest
				// HP or MP ratio, and add whatever it returns as is.
				receivers.Add(battleManager.GetMinHPRatioAlly(c1.PosID));
			}
			else if (buff.buffTarget == BuffTarget.MinMpAlly)
			{
				receivers.Add(battleManager.GetMinMPRatioAlly(c1.PosID));
			}
			else if (buff.buffTarget == BuffTarget.MinHpAllyAndNoStone)
			{
				receivers.Add(battleManager.GetMinHPRatioAndNoStoneAlly(c1.PosID));
			}
			else if (buff.buffTarget == BuffTarget.AllAlliesWolf)
			{
				// Applies only when c2's cType, read as an int, lies in 49..56 inclusive.
				// Otherwise the whole call ends and nobody receives the buff.
				if ((int) (c2.cType) >= 49 && (int) (c2.cType) <= 56)
				{
					receivers.Add(c2);
				}
				else
				{
					return;
				}
				
			}
			else if (buff.buffTarget == BuffTarget.NeighborOfSelectedTarget)
			{
				// Either neighbour may be absent, so this choice can yield zero, one or two
				// receivers; with zero the loop below does nothing.
				var leftChara = c2.GetCharacterOnTheLeft();
				var rightChara = c2.GetCharacterOnTheRight();
				if (leftChara != null)
				{
					receivers.Add(leftChara);
				}

				if (rightChara != null)
				{
					receivers.Add(rightChara);
				}
			}
			else if (buff.buffTarget == BuffTarget.AlliesAll)
			{
				var characterList = battleManager.GetCharacterList();
				foreach (var c  in characterList)
				{
					// PosID / 6 groups positions into blocks of six: positions 0-5 fall in block 0
					// and 6-11 in block 1. Every living character in c1's block is taken.
					if (!c.IsDead && c.PosID / 6 == c1.PosID / 6)
					{
						receivers.Add(c);
					} 
				}
			}
			else if (buff.buffTarget == BuffTarget.EnemyRandomInBackRow)
			{
				receivers.Add(battleManager.GetRandomEnemyInBackRow(c1.PosID));
			}
			else if (buff.buffTarget == BuffTarget.EnemyBehind)
			{
				var behind  = c2.GetCharacterBehind();
				if (behind != null)
				{
					receivers.Add(behind);
				}
			}
			else if (buff.buffTarget == BuffTarget.AllAlliesSkeleton)
			{
				var characterList = battleManager.GetCharacterList();
				foreach (var c  in characterList)
				{
					if (!c.IsDead && c.PosID / 6 == c1.PosID / 6)
					{
						// Uses the same block rule as AlliesAll, narrowed further to characters
						// whose CharacterReader table group is Skeleton.
						var table = CharacterReader.GetInstance().GetTable((int) c.cType);
						short group = table.group;
						if (group == (int)GroupType.Skeleton)
						{
							receivers.Add(c);
						}
					} 
				}
			}
			else
			{
				// Any other target kind falls back to the selected target c2.
				receivers.Add(c2);
			}

			// Transformer and AttackNow keep c2 as a third party on each copy, because the
			// receiver chosen above need not be the skill target.
			if (buff.buffType == BuffType.Transformer)
			{
				buffThirdTarget = c2;
			}
			
			if (buff.buffType == BuffType.AttackNow)
			{
				buffThirdTarget = c2;
			}
			
			
			foreach (var c in receivers)
			{
				// Flags the template once the caster appears among the receivers, and the flag
				// stays set for every later receiver in this loop.
				if (c.PosID == c1.PosID)
				{
					buff.selfBuffJustAdded = true;
				}

				// Invincible blocks every debuff before any other check. Instead of the buff, the
				// receiver gets a result showing its Invincible buff acting, queued at turn start
				// or after the hit according to timeType.
				if (buff.isDebuff() && c.HasBuff(BuffType.Invincible))
				{
					var invincible = c.GetBuff(BuffType.Invincible);
					if (invincible != null)
					{
						var invincibleResult = invincible.CreateDoBuffResult(c, c, 0, cr,false);
						if (timeType == BuffTimeType.WhenTurnStart)
						{
							invincibleResult.buff.presentAddBuffWhenTurnStart = true;
							turn.AddBuffResultAtStart(invincibleResult);
						}
						else
						{
							ar.buffResultAfterHitList.Add(invincibleResult);
						}
					}
					// continue skips only this receiver; the remaining receivers are still
					// processed.
					continue;
				}
				
				// Abnormal buffs face a resistance roll and a set of blockers. If any blocker
				// applies, the buff is not added and at most one result shows why.
				if (buff.isAbnormalBuff())
				{
					bool breakResistence = false;
					if (c.cAttribute.value[CharAttrType.AbnormalResistence] > 0)
					{
					    // A configured formula turns the resistance attribute into a rate, which
					    // is compared with a roll from nextInt(0, 1000); a rate above the roll
					    // counts as resisting. Zero or negative resistance skips the roll, so
					    // breakResistence stays false.
					    int rate = GFormula.runIntFormula(ConstantData.Frm_Debuff_Resistance, c.cAttribute.value[CharAttrType.AbnormalResistence]);
					    int roll = battleManager.GetRandomG().nextInt(0, 1000);
					    if (rate > roll)
					    {
						    breakResistence = true;
					    }
					}
					
					
					// Any one of these blocks the buff: Stone, either resist buff, Invincible,
					// ImmuneDebuffAndEnhanceAttack, a won roll, or any of the four PANDORA_DEBUFF
					// battle types.
					if (c.HasBuff(BuffType.Stone) || c.HasBuff(BuffType.ResistAbnormalBuff)
						|| c.HasBuff(BuffType.ResistAbnormalBuffPermernent)
						|| c.HasBuff(BuffType.Invincible)
						|| c.HasBuff(BuffType.ImmuneDebuffAndEnhanceAttack)
						|| breakResistence
						|| BattleOriginalInfo.GetInstance().BattleType == (int)BattleLogicType.PANDORA_DEBUFF_L1
						|| BattleOriginalInfo.GetInstance().BattleType == (int)BattleLogicType.PANDORA_DEBUFF_L2
						|| BattleOriginalInfo.GetInstance().BattleType == (int)BattleLogicType.PANDORA_DEBUFF_L3
						|| BattleOriginalInfo.GetInstance().BattleType == (int)BattleLogicType.PANDORA_DEBUFF_L4
						)
					{
						// Picks one blocking buff to display, in this priority order. Stone and
						// the battle-type blockers have no buff to show, so they block silently
						// unless the roll also won.
						var disBuff = c.GetBuff(BuffType.ResistAbnormalBuff);
						if (disBuff == null)
						{
							disBuff = c.GetBuff(BuffType.ResistAbnormalBuffPermernent);
						}
						if (disBuff == null)
						{
							disBuff = c.GetBuff(BuffType.Invincible);
						}

						if (disBuff == null)
						{
							disBuff = c.GetBuff(BuffType.ImmuneDebuffAndEnhanceAttack);
						}
						
						if (disBuff != null)
						{
							var disBuffResult = disBuff.CreateDoBuffResult(c, c, 0, cr,false);
							if (disBuff.buffType == BuffType.ResistAbnormalBuffPermernent
							    || disBuff.buffType == BuffType.ImmuneDebuffAndEnhanceAttack)
							{
								// Results from the permanent resist buff and from
								// ImmuneDebuffAndEnhanceAttack are tagged as generated by a
								// passive skill.
								disBuffResult.buff.buffGeneratorType = BuffGeneratorType.PassiveSkillGenerate;
							}
							
							if (timeType == BuffTimeType.WhenTurnStart)
							{
								disBuffResult.buff.presentAddBuffWhenTurnStart = true;
								turn.AddBuffResultAtStart(disBuffResult);
							}
							else
							{
								ar.buffResultAfterHitList.Add(disBuffResult);
							}
						}
						else
						{
							//打破 并添加reistancebuff
							if (breakResistence)
							{
								// A won roll with no blocking buff shows a fresh
								// ResistAbnormalBuff result. That buff only feeds the result and
								// is never attached to c.
								Buff resistBuff = GetInstance().CreateBuff(BuffType.ResistAbnormalBuff);
								var breakBuffResult = resistBuff.CreateDoBuffResult(c, c, 0, cr,false);
								if (timeType == BuffTimeType.WhenTurnStart)
								{
									breakBuffResult.buff.presentAddBuffWhenTurnStart = true;
									turn.AddBuffResultAtStart(breakBuffResult);
								}
								else
								{
									ar.buffResultAfterHitList.Add(breakBuffResult);
								}
								
							}
							
						}
						// A blocked receiver is skipped whether or not a result was shown for it.
						continue;
					}
					
				}

				// Poison is void while any character listed under the receiver's
				// AlliesPosionedImmune sign data is still alive. The keys are passed to
				// GetCharacter as character IDs, and one living entry is enough.
				if (buff.buffType == BuffType.Posion)
				{
					bool invalid = false;
					if (c.cAttribute.buffSignDataHash.ContainsKey(BuffType.AlliesPosionedImmune))
					{
						foreach (int key in c.cAttribute.buffSignDataHash[BuffType.AlliesPosionedImmune].Keys)
						{
							var ff = battleManager.GetCharacter(key);
							if (ff != null && !ff.IsDead)
							{
								invalid = true;
								break;
							}
						}
					}

					if (invalid)
					{
						continue;
					}
				}

				// LessMpRecover is void under a ColdImmune sign only while the current turn ID is
				// at most the source buff's turns and that source character is alive. For example,
				// turn 4 against a turns value of 3 no longer protects.
				if (buff.buffType == BuffType.LessMpRecover)
				{
					bool invalid = false;
					if (c.cAttribute.buffSignDataHash.ContainsKey(BuffType.ColdImmune))
					{
						foreach (int key in c.cAttribute.buffSignDataHash[BuffType.ColdImmune].Keys)
						{
							// Read inside the loop, so every sign entry is compared against the
							// same current turn.
							int turnId = battleManager.GPlayer.GetCurrentTurn().turnID;
							var signData = c.cAttribute.buffSignDataHash[BuffType.ColdImmune][key];
							if (turnId <= signData.sourceBuff.turns)
							{
								var ff = battleManager.GetCharacter(key);
								if (ff != null && !ff.IsDead)
								{
									invalid = true;
									break;
								}
							}
	     					
						}
					}

					if (invalid)
					{
						continue;
					}
				}
				
				// A big shield on the receiver's block, or cr.breakBigShield, sets this flag. With
				// it set, a buff from an opponent of the receiver that lands on c2's side is
				// skipped. The four types named by IsImmediateBuffAttack are the exception.
				bool attackerHasTaunt = battleManager.HasBigShield(c.PosID / 6);
				if (cr != null)
				{
					attackerHasTaunt = attackerHasTaunt || cr.breakBigShield;
				}
				if(!c1.IsSameTeam(c) && c2.IsSameTeam(c) && attackerHasTaunt != false && !IsImmediateBuffAttack(buff.buffType)) 
				{
					continue;
				}
				
				//避免重复add导致的recoverhp显示错误
				if (c.buffDicList.ContainsKey(buff.buffType))
				{
					// Walks existing buffs of the same type backward, so removals do not shift
					// entries not yet visited. Permanent buffs are never removed or flagged here.
					var list = c.buffDicList[buff.buffType];
					for (int i = list.Count - 1; i >= 0; i--)
					{
						var b = list[i];
						var bt = BuffTypeReader.GetInstance().GetTable((int)b.buffType);
						if (!b.isPermernent)
						{
							// 相同buff或者是 大 小不叠加的区分
							if ((b.buffEffect == (short) BuffEffect.Plust ||
								 b.buffEffect == (short) BuffEffect.Minus) &&
								(b.buffID != buff.buffID || bt.overlay == (int) OverlayType.True))
							{
							}
							else
							{
								// A Plust or Minus buff stays beside the new one when it has a
								// different buffID or its table allows overlay; every other buff
								// is removed. When the removed buff has the same buffID and a
								// longer duration, the new buff inherits that duration: an old 3
								// turns against a new 2 gives 3.
								c.RemoveBuff(b, ar, cr, turn);
								if (b.buffID == buff.buffID && b.duration > buff.duration)
								{
									buff.duration = b.duration;
								}
							}

							if (c.PosID == c1.PosID)
							{
								// Existing buffs of this type on the caster are flagged as just
								// added as well, including the ones that stay.
								b.selfBuffJustAdded = true;
							}
						}
					}
					
				}
				else
				{
					// First buff of this type on the receiver, so an empty list is created; the
					// overlay check below reads this list by type.
					c.buffDicList.Add(buff.buffType, new List<Buff>());
				}

				// Each receiver gets its own copy, so receivers never share a Buff instance.
				// Creator, receiver, third target and timing are set per receiver after the copy.
				Buff newBuff = GetInstance().CreateBuff(buff.buffType);
				newBuff.CopyBuffDataFrom(buff); 
				newBuff.resultValue = buff.resultValue;
				newBuff.isReflected = buff.isReflected;
				newBuff.buffCreator = c1;
				newBuff.buffReceiver = c;
				newBuff.buffThirdTarget = buffThirdTarget;
				newBuff.presentTimeType = timeType;
				// Runs after all copied and per-receiver fields are set, and its result chooses
				// between instant and lasting handling.
				newBuff.SetTriggerType();

		        // Instant buffs act once through DoWhenCreated and are never stored on the
		        // receiver, so no add change is recorded for them here.
		        if (newBuff.triggerType == BuffTriggerType.Instant)
		        {
			        newBuff.DoWhenCreated(cr,ar, turn);
			        Debug.Log("施放过程中产生了即时触发的Buff"+buff.buffTip+"/"+buff.buffType);
		        }
		        else
		        {
			        newBuff.DoWhenCreated(cr,ar, turn);
			        // maxDuration records the duration as it stands after DoWhenCreated has run.
			        newBuff.maxDuration = newBuff.duration;
			        
			        // AddBuff runs before the list is read, and the overlay check then works on
			        // the list as AddBuff left it.
			        c.AddBuff(newBuff);
				    var bList = c.buffDicList[newBuff.buffType];
				    var btable = BuffTypeReader.GetInstance().GetTable((int)newBuff.buffType);
					// For non-overlaying types, only one stored buff may be in effect. When
					// several are stored, the new one starts inactive and the first entry returned
					// by c1.GetBuffListInEffect becomes the active one. Buffs switched on get an
					// add change and buffs switched off get a remove change, so the display
					// follows the toggling. Index 0 requires that call to return at least one
					// buff.
					if (btable.overlay == (int) OverlayType.False)
					{
						if (bList.Count > 1)
						{
							newBuff.inEffect = false;
							var inEffectBuff = c1.GetBuffListInEffect(bList)[0];
							foreach (var b1 in bList)
							{
								if (b1 == inEffectBuff)
								{
									if (!b1.inEffect)
									{
										b1.inEffect = true;
										CreatedBuffAddAction(b1, ar, cr, turn, timeType, c1, c);
									}
								}
								else
								{
									if (b1.inEffect)
									{
										b1.inEffect = false;
										CreatedBuffRemoveAction(b1, ar, cr, turn, timeType, c1, c);
									}
									
								}
			            
							}
						}
						else
						{
							// The only buff of its type is recorded as added straight away.
							CreatedBuffAddAction(newBuff, ar, cr, turn, timeType, c1, c);
						}
					}
					else
					{
						// Overlaying types always record an add for the new buff, since stacked
						// copies do not exclude each other.
						CreatedBuffAddAction(newBuff, ar, cr, turn, timeType, c1, c);
					}
					
					
					//石化特殊效果
					if (newBuff.buffType == BuffType.Stone)
					{
						// Stone strips every non-permanent abnormal buff and every non-permanent
						// MisLead, apart from Stone itself. The keys are copied and each list is
						// walked backward, so the loops stay valid even if RemoveBuff changes the
						// collections.
						var keys = ToListUtil.ToList<BuffType>(c.buffDicList.Keys);
						foreach (var bt in keys)
						{
							var buffListForType = c.buffDicList[bt];
							for (int i = buffListForType.Count - 1; i >= 0; i--)
							{
								var b = buffListForType[i];
								if (b.isAbnormalBuff()  || b.buffType == BuffType.MisLead)
								{
									if (!b.isPermernent && b.buffType != BuffType.Stone)
									{
										c.RemoveBuff(b, ar, cr, turn);
									}
								}
							}
						}
					}
					
					//睡眠特殊效果
					if (newBuff.buffType == BuffType.Sleep || newBuff.buffType == BuffType.SleepNightmare)
					{
						// Sleep and SleepNightmare remove every MisLead buff, permanent or not,
						// using the same copied-keys walk.
						var keys = ToListUtil.ToList<BuffType>(c.buffDicList.Keys);
						foreach (var bt in keys)
						{
							var buffListForType = c.buffDicList[bt];
							for (int i = buffListForType.Count - 1; i >= 0; i--)
							{
								var b = buffListForType[i];
								if (b.buffType == BuffType.MisLead)
								{
									c.RemoveBuff(b, ar, cr, turn);
								}
							}
						}
					}
					
					//镜反效果
					if (!newBuff.isReflected && newBuff.isAbnormalBuff())
					{
						// A receiver holding ReflectAbNormalStatus sends a copy back to c1 by
						// calling AddBuffTo again with the roles swapped. Because isReflected is
						// set on that copy, the nested call cannot reflect again, so the bounce
						// stops after one step. The copy still faces c1's own immunities,
						// resistances and stacking rules.
						Buff reflect = c.GetBuff(BuffType.ReflectAbNormalStatus);
						if (reflect != null)
						{
							Buff reflectBuff = GetInstance().CreateBuff(newBuff.buffType);
							reflectBuff.CopyBuffDataFrom(newBuff);
							reflectBuff.buffReceiver = c1;
							reflectBuff.buffCreator = c;
							reflectBuff.buffTarget = BuffTarget.SelectedTarget;
							reflectBuff.isReflected = true;
							GetInstance().AddBuffTo(reflectBuff.buffCreator, reflectBuff.buffReceiver, reflectBuff, cr, ar, turn, timeType);
							// A separate result shows the reflect buff itself acting, in addition
							// to whatever the nested call recorded.
							reflect.CreateAndSendSimpleDoBuffResult(ar, turn, cr);
						}
					}
		        }

				Debug.Log("AddThisBuffTo");
			}
		}

		/// <summary>
		/// Records that a buff stopped being in effect. The entry holds a fresh copy, so later
		/// edits to the live buff do not change it. Turn-start entries go to the turn list,
		/// BeforeAction entries to the action's before-action list, and anything else to the
		/// action's main list. ar must be non-null except at turn start.
		/// </summary>
		protected void CreatedBuffRemoveAction(Buff newBuff, ActionResult ar, CharacterResult cr, Turn turn,BuffTimeType timeType, Character c1,Character buffReceiver)
		{
			var bcResult = new BuffChangeAfterAction();
			// Going through CreateBuff means this display copy also takes a sequence number.
			bcResult.buff = GetInstance().CreateBuff(newBuff.buffType);
			bcResult.buff.CopyBuffDataFrom(newBuff); 
			bcResult.changeType = BuffChangeType.Remove;
			if (timeType == BuffTimeType.WhenTurnStart)
			{
				turn.buffChangeList.Add(bcResult);
			}
			else if (timeType == BuffTimeType.BeforeAction )
			{
				ar.buffChangeListBeforeAction.Add(bcResult);
			}
			else
			{
				ar.buffChangeList.Add(bcResult);
			}
		}

		/// <summary>
		/// Records an added or newly active buff the same way as the remove helper. It also
		/// snapshots HP and the result value and reports buffs that land on enemies to the quest
		/// tracker. A null ar sends the entry to the turn list as well.
		/// </summary>
		public void CreatedBuffAddAction(Buff newBuff, ActionResult ar, CharacterResult cr, Turn turn,BuffTimeType timeType, Character c1,Character buffReceiver)
		{
			var bcResult = new BuffChangeAfterAction();
			bcResult.buff = GetInstance().CreateBuff(newBuff.buffType);
			bcResult.buff.CopyBuffDataFrom(newBuff);
			// receiverHP is read from c1, the creator passed in by the caller, not from
			// buffReceiver.
			bcResult.buff.receiverHP = c1.cAttribute.HP;
			if (cr != null)
			{
				// When a CharacterResult is present, its damage becomes the recorded result value;
				// otherwise the value copied from the buff stays.
				bcResult.buff.resultValue = cr.damage;
			}
			bcResult.changeType = BuffChangeType.Add;
			if (timeType == BuffTimeType.WhenTurnStart || ar == null)
			{
				turn.buffChangeList.Add(bcResult);
			}else if (timeType == BuffTimeType.BeforeAction)
			{
				ar.buffChangeListBeforeAction.Add(bcResult);
			}
			else
			{
				ar.buffChangeList.Add(bcResult);
			}

			// Every buff landing on an enemy, harmful or not, is reported to the quest bonus
			// tracker by its type.
			if (newBuff.buffReceiver.IsEnemy())
			{
				battleManager.battleQuestBonus.SetDebuffMissionFinish(newBuff.buffType);
			}

			Debug.Log("Logic 产生的Buff的添加"+bcResult.buff.buffID+" "+bcResult.buff.buffTip+" 回合数:"+bcResult.buff.duration+"/posID:"+buffReceiver.PosID);
		}
		

		
		
		/// <summary>
		/// Names the four damage-dealing buff types that AddBuffTo lets through despite an active
		/// big shield or a broken one.
		/// </summary>
		public bool IsImmediateBuffAttack(BuffType buffType)
		{
			return buffType == BuffType.HPBomb || buffType == BuffType.DefenceDamage || buffType == BuffType.DamageByDefOrResistence || buffType == BuffType.DamageSecondShot;
		}
	}


}
