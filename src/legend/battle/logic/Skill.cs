/*
 * Resolves one character's skill on a twelve-position battlefield, where positions 0 to 5 form one
 * side and 6 to 11 the other, so PosID / 6 gives the side. A caller first runs Init, then adds
 * buffs with AddBuff, then runs InitBuff. After that, CanBeReleasedByCharacter and GetUsingMP gate
 * the cast, GetTargets or GetTargetByRange pick receivers, and ReleaseSkill fills an ActionResult
 * hit by hit. Damage is first recorded per hit in CharacterResult entries and committed in
 * DoRealDamage, which applies shield, guard and damage-sharing rules, then calls PreDeadProcess,
 * ProcessSkillBuffs and ProcessEventBuffs. The AI region scores candidate positions according to
 * the skill table's ai_tag.
 */
using System.Collections.Generic;
using UnityEngine;
using g;
using g.txt;
using g.formula;

namespace legend.battle.logic
{
    /// <summary>
    /// The virtual members (GetTargetChooseType, GetSpriteName, ReleaseSkill, GetTargetsManually,
    /// GetTargets, GetMinHpEnemy, GetAllTargetsThatCouldBeSelected, GetTargetsWhenInChaos and
    /// GetMaxSimulateDamageHpRatioTarget) are the points a derived skill can replace while keeping
    /// the shared damage pipeline.
    /// </summary>
    public class Skill
    {
        /// <summary>
        /// Cast to int together with lv to look up the table row in GetAniType and ReleaseSkill,
        /// and compared with SkillID.TransformGod to move that skill's buffs before the damage.
        /// </summary>
        public SkillID sID;
        /// <summary>
        /// Slot 0 is exempt from every MP modifier in GetUsingMP and is the only slot allowed under
        /// NormalAttackOnly. Slot 3 is the one the EnhanceSkill4 buff discounts. HolyShield zeroes
        /// an AI damage score only for slots other than 0.
        /// </summary>
        public int slotID;
        /// <summary>
        /// Level used with sID for table lookups.
        /// </summary>
        public int lv;

        /// <summary>
        /// Row read for mp, range, move, ai_tag and attrribute by many members here; nothing in
        /// this class assigns it, so it must be set before those members run.
        /// </summary>
        public TXTFactory.TXTskill skillTable;

        /// <summary>
        /// Buffs the skill carries: appended by AddBuff, searched by GetBuff, applied to receivers
        /// in ProcessSkillBuffs, run as heal hooks, and scored by the AI helpers.
        /// </summary>
        public List<Buff> buffList = new List<Buff>();
        public float damageFactor = 1;
        /// <summary>
        /// When true, ReleaseSkill re-picks targets through GetTargets on every hit and treats
        /// every hit as real damage, not only the last one.
        /// </summary>
        public bool bFindTargetEveryTime = false;
        
        /// <summary>
        /// Set by Init; target lookup, random draws and shield checks all go through it.
        /// </summary>
        protected BattleManager battleManager;

        /// <summary>
        /// Positions hidden behind a strong-shield front-row character; cleared and rebuilt on each
        /// GetTargetByRange call and returned by GetStrongShieldTargets.
        /// </summary>
        protected List<int> strongShield = new List<int>();

        /// <summary>
        /// Cached by InitBuff so ReleaseSkill can test a flag before searching buffList; nothing
        /// here sets them back to false.
        /// </summary>
        protected bool hasDamageUseAllMpBuff = false;
        protected bool hasDamageMoreBaseOnTargetMpBuff = false;
        protected bool hasDamageMoreIfTargetHpNotSoMuch = false;

        public Skill()
        {

        }

        /// <summary>
        /// Defaults to a single enemy; NeedsManualChooseTarget, IsSingle, IsAllices and several
        /// ReleaseSkill and DoRealDamage branches read this.
        /// </summary>
        public virtual TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemySingle;
        }

        /// <summary>
        /// Only the two whole-side types need no pick; every other type, Self included, returns
        /// true.
        /// </summary>
        public bool NeedsManualChooseTarget()
        {
            TargetChooseType tct = GetTargetChooseType();
            if (tct == TargetChooseType.AlliesAll
                || tct == TargetChooseType.EnemyAll)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Must run before any method that uses battleManager, which covers the cost check,
        /// targeting, release and AI logic.
        /// </summary>
        public void Init(BattleManager bm)
        {
            battleManager = bm;
        }

        /// <summary>
        /// Call after all AddBuff calls: a buff added later sets no flag, and ReleaseSkill consults
        /// only the flags for these three bonuses.
        /// </summary>
        public void InitBuff()
        {
            Buff buff = GetBuff(BuffType.DamageUseAllMp);
            if (buff != null)
            {
                hasDamageUseAllMpBuff = true;
            }
            Buff buff2 = GetBuff(BuffType.DamageMoreBaseOnTargetMP);
            if (buff2 != null)
            {
                hasDamageMoreBaseOnTargetMpBuff = true;
            }
            Buff buff3 = GetBuff(BuffType.DamageMoreIfTargetHpNotSoMuch);
            if (buff3 != null)
            {
                hasDamageMoreIfTargetHpNotSoMuch = true;
            }
        }

        /// <summary>
        /// Appends even when a buff of the same type is already present; GetBuff then still returns
        /// the earlier one.
        /// </summary>
        public void AddBuff(Buff buff)
        {
            buffList.Add(buff);
        }

        /// <summary>
        /// Reads the table row again by sID and lv instead of using skillTable, and casts its move
        /// column straight to the animation enum, so the StandBy start value is always overwritten.
        /// </summary>
        public AttackerAniType GetAniType()
        {
            AttackerAniType r = AttackerAniType.StandBy;
            TXTFactory.TXTskill tb = SkillReader.GetInstance().GetTable((int)this.sID, this.lv);
            r = (AttackerAniType)(tb.move);
            return r;
        }

        /// <summary>
        /// Fixed icon name for this base class.
        /// </summary>
        public virtual string GetSpriteName()
        {
            return "alliance_tech_13";
        }

        /// <summary>
        /// Starts from the table mp and applies modifiers in order. Every deduction is computed
        /// from the base mp, not from the running value, so discounts add up rather than compound.
        /// Nothing here clamps the result at zero.
        /// </summary>
        public int GetUsingMP(Character c)
        {
            TXTFactory.TXTskill tb = SkillReader.GetInstance().GetTable((int)sID, lv);
            int usingMP = skillTable.mp;

            // For slot 3, the EnhanceSkill4 buff's y comes off as a flat amount.
            if (slotID == 3)
            {
                Buff b14 = c.GetBuff(BuffType.EnhanceSkill4);
                if (b14 != null)
                {
                    usingMP -= b14.y;
                }
            }

            // Slot 0 skips every modifier below, so its cost is the table mp.
            if (slotID != 0)
            {
                // The caster's MPCostReduce attribute goes through a formula, and the resulting
                // rate is applied to the base mp.
                int rate = GFormula.runIntFormula(ConstantData.Frm_Skill_Cost_Reduce, new int[]{c.cAttribute.value[CharAttrType.MPCostReduce]});
                usingMP -= MathHelper.ThousandPercentage(skillTable.mp, rate);
                //百分比MP消费减少Buff
                Buff buff2 = c.GetBuff(BuffType.CostLessMpWhenHPIsLow);
                // Applies only while HP/MaxHP is below buffRangeValue/100. With buffRangeValue 30,
                // a caster at 250 of 1000 HP (ratio 0.25) qualifies and one at 300 does not. fix64
                // keeps the comparison in fixed point.
                if (buff2 != null && ((fix64)c.cAttribute.HP / (fix64)c.cAttribute.value[CharAttrType.MaxHP]) < ((fix64)buff2.buffRangeValue / (fix64)100))
                {
                    usingMP -= MathHelper.Percentage(skillTable.mp, buff2.y);
                }

                // A same-row ally buff removes a buffRangeValue share of the base mp; buff2 is
                // reused for it.
                buff2 = c.GetTheSameRowAllyBuff(BuffType.CostLessMpTheSameRowAlly);
                if (buff2 != null)
                {
                    usingMP -= MathHelper.Percentage(skillTable.mp, buff2.buffRangeValue);
                }

                //无限魔矢的额外MP消耗
                if (c.cAttribute.CostExtraMP)
                {
                    // The extra cost applies only when the CostExtraMP attribute flag is on and
                    // the matching buff is present, and adds buffRangeValue flat.
                    Buff buff3 = c.GetBuff(BuffType.CostExtraMP);
                    if (buff3 != null)
                    {
                        usingMP += buff3.buffRangeValue;
                    }
                }
            }
            return usingMP;
        }

        /// <summary>
        /// Returns false in four cases: normal-attack-only casters on any slot but 0; a forced
        /// single target that this skill cannot serve; MP below the modified cost; or an HPBomb
        /// cost that would reach the caster's HP.
        /// </summary>
        public bool CanBeReleasedByCharacter(Character c)
        {
            if (c.cAttribute.NormalAttackOnly && slotID != 0)
            {
                return false;
            }

            //被Confoud的角色不可以使用群体技，只能单体
            if (c.misLeadPos != -1 && battleManager.GetCharacter(c.misLeadPos).IsDead == false)
            {
                // While misLeadPos names a living character, only skills with tag_attack 1 pass,
                // and the misleader must be among the positions GetAllTargetsThatCouldBeSelected
                // returns.
                if (skillTable.tag_attack != 1)
                {
                    return false;
                }
                if (GetAllTargetsThatCouldBeSelected(c.PosID).Contains(c.misLeadPos) == false)
                {
                    return false;
                }
            }
            // Uses the same modified cost that ReleaseSkill later consumes.
            int usingMP = GetUsingMP(c);

            if (c.cAttribute.MP >= usingMP)
            {
                Debug.Log("CanBeReleasedByCharacter:" + c.cAttribute.MP + "/" + usingMP + " skillID:" + this.sID);
                //======生命炸弹======
                if (GetBuff(BuffType.HPBomb) != null)
                {
                    Buff buff = GetBuff(BuffType.HPBomb);
                    // HPBomb's self-cost is MaxHP * buffRangeValue / 100. With MaxHP 1000 and 30
                    // that is 300, so a caster at 300 HP or less cannot cast.
                    int damage = (int)((fix64)c.cAttribute.value[CharAttrType.MaxHP] * (fix64)buff.buffRangeValue / (fix64)100);
                    if (damage >= c.cAttribute.HP)
                    {
                        return false;
                    }
                }
                //=====================
                return true;
            }
            else
            {
                Debug.Log("Can NOT BeReleasedByCharacter:" + c.cAttribute.MP + "/" + usingMP + " skillID:" + this.sID);
                return false;
            }
        }

        /// <summary>
        /// Linear search returning the first buff of the type, or null; later duplicates of a type
        /// are never returned.
        /// </summary>
        public Buff GetBuff(BuffType bType)
        {
            foreach (Buff buff in buffList)
            {
                if (buff.buffType == bType)
                {
                    return buff;
                }
            }
            return null;
        }

        /// <summary>
        /// Handles a receiver at zero or less HP after a committed hit. It clamps HP to 0, gives
        /// last-chance survival buffs a try, and sets IsDead only if HP is still exactly 0. It does
        /// nothing while HP is above 0.
        /// </summary>
        protected void PreDeadProcess(Character attacker, Character c, bool lastHit, Order o, Turn turn, ActionResult ar, CharacterResult cr, SkillManager skillManager)
        {
            if (c.cAttribute.HP <= 0)
            {
                // When the caster's skill in the order's slot is the kill-then-retarget type, the
                // hit always counts as final, whatever lastHit was passed.
                Skill s = attacker.GetSkillBySlot(o.skillSlotID, attacker.isMirroring);
                if (s.GetTargetChooseType() == TargetChooseType.EnemySingleAnotherAttackLowestHPAfterKill)
                {
                    lastHit = true;
                }

                if (lastHit)
                {
                    // Clamping to 0 lets the HP == 0 test at the end mark the death; a negative HP
                    // would not match it.
                    if (c.cAttribute.HP <= 0)
                    {
                        c.cAttribute.HP = 0;
                    }


                    if (c.cAttribute.HP <= 0)
                    {
                        //=======不死心念=======
                        Buff b165 = c.GetBuff(BuffType.LuckyOnePointHpLeftWhenDying);
                        if (b165 != null)
                        {
                            // Survival roll: a draw from nextInt(0, 100) below the buff's rate
                            // leaves the receiver at 1 HP, and the buff result is logged after the
                            // hit.
                            int rd = battleManager.GetRandomG().nextInt(0, 100);
                            if (rd < b165.rate)
                            {
                                c.cAttribute.HP = 1;
                                DoBuffResult dr = b165.CreateDoBuffResult(c, c, 0, cr);
                                ar.buffResultAfterHitList.Add(dr);
                            }
                        }
                        //======================
                    }

                    //======新解决方案======
                    if (c.cAttribute.HP <= 0)
                    {
                        // Ally-wide revive buff. alliesRecoverRecord holds one flag per team slot,
                        // indexed by PosID % 6 (position 7 maps to 1). A positive flag restores HP
                        // to MaxHP once and clears the flag. A generated buff, created with
                        // argument 1, is then attached to the receiver for after the action.
                        Buff b = c.GetAllyBuff(BuffType.HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead);
                        if (b != null)
                        {
                            P1193HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead buff = b as P1193HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead;
                            int[] flags = buff.alliesRecoverRecord;
                            if (flags[c.PosID % 6] > 0)
                            {
                                c.cAttribute.HP = c.cAttribute.value[CharAttrType.MaxHP];
                                flags[c.PosID % 6] = 0;

                                DoBuffResult dr = b.CreateDoBuffResult(c, c, 0, cr);
                                ar.buffResultAfterHitList.Add(dr);
                                Buff pBuff = b.CreatePassiveGeneratedBuff(1);
                                pBuff.buffCreator = b.buffCreator;
                                pBuff.buffReceiver = c;
                                BuffFactory.GetInstance().AddBuffTo(pBuff.buffCreator, pBuff.buffReceiver, pBuff, cr, ar, turn, BuffTimeType.AfterAction);
                                b.CreateAndSendSimpleDoBuffResult(ar, turn, cr);
                            }
                        }
                    }

                    // HP is now either clamped to 0 or raised by a save, so IsDead is set exactly
                    // when no save applied.
                    if (c.cAttribute.HP == 0)
                    {
                        c.IsDead = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds ar for one cast of times hits against c2List, which it may clear and refill in
        /// place. Each hit gets a OneTimeResult; damage and heals go into CharacterResult entries.
        /// Heals apply at once through Heal, while damage is committed in windows by DoRealDamage
        /// whenever a hit is marked real. Afterwards every fallen character is flagged dead and
        /// death blows are recounted.
        /// </summary>
        public virtual void ReleaseSkill(Turn turn, Order o, ActionResult ar, Character c1, List<Character> c2List, int times)
        {
            // characterID is the caster's position; each OneTimeResult copies it.
            ar.characterID = c1.PosID;
            List<Character> allCharacters = battleManager.GetCharacterList();

            // Any earlier hit list on ar is replaced by a new one.
            ar.oneTimeResultList = new List<OneTimeResult>();

            ar.skill = this;
            TXTFactory.TXTskill skill = SkillReader.GetInstance().GetTable((int)ar.skill.sID, ar.skill.lv);
            // Cost is computed before MP is spent; the DamageUseAllMp branch can raise it.
            int mpNeeded = GetUsingMP(c1);
            int firstMpConsume = 0;
            int extraDamge = 0;

            // DamageUseAllMp spends all MP, and the surplus over the normal cost, times
            // buffRangeValue, becomes flat bonus damage on every hit. With MP 50, cost 20 and
            // value 2, the surplus is 30, the bonus is 60, and 50 MP is consumed.
            if (hasDamageUseAllMpBuff)
            {
                var buff = GetBuff(BuffType.DamageUseAllMp);
                firstMpConsume = c1.cAttribute.MP - mpNeeded;
                mpNeeded = c1.cAttribute.MP;
                extraDamge += (firstMpConsume * buff.buffRangeValue);
            }

            c1.ConsumeMP(mpNeeded);
            // Records the MP spent and the MP left after spending.
            ar.costMP = mpNeeded;
            ar.mp = c1.cAttribute.MP;
            // firstDmgTimes..lastDmgTimes is the window of hits not yet committed; it restarts one
            // past each DoRealDamage call.
            int firstDmgTimes = 0;
            int lastDmgTimes = 0;

            Debug.Log(LocalizationManager.GetInstance().GetString(c1.Name) + " 施放技能 " + LocalizationManager.GetInstance().GetString(skill.name) + " 连击总次数" + times);
            // Passed to DoRealDamage as the critical-hit target list.
            List<int> cht = new List<int>();
            for (int ri = 0; ri < times; ++ri)
            {
                // Only the final hit is real unless targets are re-picked each hit; the kill check
                // and Athena rule further down can change this per hit.
                bool realDamage = ri == times - 1 || bFindTargetEveryTime;


                Debug.Log("第" + ri + "次连击开始");

                // One record per hit index, removed again below if no receiver ends up in it.
                OneTimeResult otr = new OneTimeResult(ar.characterID, ar.skill.sID);
                otr.time = ri;
                ar.oneTimeResultList.Add(otr);

                // Re-picking clears the caller's list; a null from GetTargets leaves it empty, so
                // this hit records nothing.
                if (bFindTargetEveryTime)
                {
                    c2List.Clear();
                    List<int> tgt = GetTargets(c1.PosID);

                    if (tgt != null)
                    {
                        foreach (int ftgt in tgt)
                        {
                            Character tem = battleManager.GetCharacter(ftgt);
                            c2List.Add(tem);
                        }
                    }
                }
                else
                {
                    // With fixed targets, if the first target is an enemy whose side (PosID / 6)
                    // has a big shield, the list collapses to that one character.
                    if (c2List.Count > 0)
                    {
                        Character t = c2List[0];
                        if (c1.IsSameTeam(t) == false)
                        {
                            int c = t.PosID / 6;
                            if (battleManager.HasBigShield(c))
                            {
                                c2List.Clear();
                                c2List.Add(t);
                            }
                        }
                    }
                }

                // Kill-and-retarget skills switch to the enemy with least HP once the first target
                // is dead; if none is found, the dead target stays and is skipped below.
                if (GetTargetChooseType() == TargetChooseType.EnemySingleAnotherAttackLowestHPAfterKill)
                {
                    //检查上一个目标是否存活， 不存活应该查找其他目标
                    if (c2List.Count > 0 && c2List[0].IsDead)
                    {
                        Character newt = battleManager.GetMinHPEnemy(c1.PosID);
                        if (newt != null)
                        {
                            c2List.Clear();
                            c2List.Add(newt);
                        }
                    }
                }

                foreach (Character c2 in c2List)
                {
                    // Dead receivers are skipped, except under an Athena order, which still
                    // records entries for them.
                    if (c2.IsDead && ar.orderType != OrderType.Athena)
                    {
                        Debug.Log("目标：" + c2.Name + "已经死亡， 终止对此目标的行动");
                        continue;
                    }

                    // A fresh entry per receiver per hit; whichTime ties it to this hit index for
                    // the window checks in DoRealDamage.
                    CharacterResult cr = new CharacterResult();
                    cr.whichTime = ri;
                    cr.receiverID = c2.PosID;
                    cr.skillType = this.sID;


                    //========如果是攻击==========
                    if (skill.damage > 0)
                    {
                        // The bonus starts from the all-MP surplus and is rebuilt per receiver,
                        // because the following adjustments depend on the target.
                        int damageBonus = extraDamge;

                        // Adds target MP times buffRangeValue; a target with 40 MP and value 3
                        // adds 120.
                        if (hasDamageMoreBaseOnTargetMpBuff)
                        {
                            var buff = GetBuff(BuffType.DamageMoreBaseOnTargetMP);
                            damageBonus += (c2.cAttribute.MP * buff.buffRangeValue);
                        }
                        // Adds a buffPercentValue share of the table damage, but only while the
                        // target's HP/MaxHP is below buffRangeValue/100.
                        if (hasDamageMoreIfTargetHpNotSoMuch)
                        {
                            var buff = GetBuff(BuffType.DamageMoreIfTargetHpNotSoMuch);
                            if ((fix64)c2.cAttribute.HP / (fix64)c2.cAttribute.value[CharAttrType.MaxHP] < ((fix64)buff.buffRangeValue / (fix64)100))
                            {
                                damageBonus += MathHelper.Percentage(skill.damage, buff.buffPercentValue);
                            }
                        }

                        // A neighbour of the target holding this buff cuts the bonus by a
                        // buffRangeValue share of table damage, only for attrribute 1 or 5; the
                        // bonus can drop below zero.
                        Buff magicInstananeouslyReduceDamage = c2.GetNeighborsBuff(BuffType.PysicalDamagedLessOnNeibours);
                        if (magicInstananeouslyReduceDamage != null)
                        {
                            if (skill.attrribute == 1 || skill.attrribute == 5)
                            {
                                damageBonus -= MathHelper.Percentage(skill.damage, magicInstananeouslyReduceDamage.buffRangeValue);
                            }
                        }

                        //========瞬间物理/魔法反射增加伤害========
                        if (sID == SkillID.TransformGod)
                        {
                            // TransformGod applies its buffs before the damage, on the first hit
                            // only and only where each buff's create condition holds. cr.miss is
                            // reset first so the condition is judged as a hit. This skill is
                            // excluded from ProcessSkillBuffs later, so this is its buff path.
                            foreach (Buff brbuff in buffList)
                            {
                                bool trigger = ri == 0;
                                if (trigger)
                                {
                                    cr.miss = false;
                                    bool trigger2 = brbuff.MeetsBuffCreateCondition(battleManager.GetRandomG(), c1, c2, skillTable.attrribute, cr);
                                    trigger = trigger && trigger2;
                                }
                                if (trigger)
                                {
                                    BuffFactory.GetInstance().AddBuffTo(c1, c2, brbuff, cr, ar, turn, BuffTimeType.BeforeAction);
                                }
                            }
                        }
                        //========================================

                        int dmg = 0;

                        // For attrribute 9, both variants 1 and 2 are first evaluated with the
                        // flag set to true. Attack is then called again with false for the variant
                        // that scored higher; a tie goes to variant 1.
                        if (skill.attrribute == 9)
                        {//攻击只能是物理和魔法两种情况
                            int plop, mlop;
                            plop = c1.Attack(c2, skill, o, ar, cr, realDamage, damageBonus, true, 1);
                            mlop = c1.Attack(c2, skill, o, ar, cr, realDamage, damageBonus, true, 2);
                            if (plop >= mlop)
                            {
                                dmg = c1.Attack(c2, skill, o, ar, cr, realDamage, damageBonus, false, 1);
                            }
                            else
                            {
                                dmg = c1.Attack(c2, skill, o, ar, cr, realDamage, damageBonus, false, 2);
                            }
                        }
                        else
                        {
                            dmg = c1.Attack(c2, skill, o, ar, cr, realDamage, damageBonus, false);
                        }
                    }
                    //========如果是治疗==========
                    else if (c2.HasBuff(BuffType.Stone) == false && skill.health_factor > 0)
                    {
                        // The heal path runs only for a non-stoned receiver with positive
                        // health_factor; a skill with neither damage nor heal leaves cr at its
                        // defaults.
                        cr.aniType = TargetAniType.Healed;

                        int factor = skill.health_factor;

                        // The base heal comes from a formula over health_factor and the caster's
                        // Intelligent.
                        int recHP = GFormula.runIntFormula(ConstantData.Frm_Skill_Healing, new int[] { factor, c1.cAttribute.value[CharAttrType.Intelligent] });

                        TempAttributeStruct tas = new TempAttributeStruct();
                        tas.dataBase = recHP;
                        tas.data = tas.dataBase;
                        // Caster HealingBoost and receiver BeHealedBoost each add a per-mille
                        // share of the base, not of the running total: base 1000 with ext 200 and
                        // ext2 100 gives 1000 + 200 + 100 = 1300.
                        int ext = GFormula.runIntFormula(ConstantData.Frm_Skill_Healing_Effect, new int[] { c1.cAttribute.value[CharAttrType.HealingBoost] });
                        tas.data += (int)((fix64)tas.dataBase * (fix64)ext / (fix64)1000);

                        int ext2 = GFormula.runIntFormula(ConstantData.Frm_Healing_Effect, new int[] { c2.cAttribute.value[CharAttrType.BeHealedBoost] });
                        tas.data += (int)((fix64)tas.dataBase * (fix64)ext2 / (fix64)1000);

                        // Before-heal hook order: this skill's buffs, then the caster's buffs,
                        // then the receiver's; each hook receives tas and can change the amount.
                        foreach( Buff bt in buffList){
                            bt.DoBeforeHealAsHealer(c1.cAttribute, c2.cAttribute, tas, cr, ar, turn);
                        }

                        // Only the first in-effect buff of each type on the caster is consulted,
                        // and types with none in effect are skipped; the same pattern repeats for
                        // the receiver and after the heal.
                        List<BuffType> btkeys = ToListUtil.ToList(c1.buffDicList.Keys);
                        foreach (BuffType bt in btkeys)
                        {
                            List<Buff> bfs = c1.GetBuffListInEffect(c1.buffDicList[bt]);
                            Buff bf = null;
                            if (bfs.Count > 0)
                            {
                                bf = bfs[0];
                            }
                            if (bf == null)
                            {
                                continue;
                            }
                            bf.DoBeforeHealAsHealer(c1.cAttribute, c2.cAttribute, tas, cr, ar, turn);
                        }

                        btkeys = ToListUtil.ToList(c2.buffDicList.Keys);
                        foreach (BuffType bt in btkeys)
                        {
                            List<Buff> bfs = c2.GetBuffListInEffect(c2.buffDicList[bt]);
                            Buff bf = null;
                            if (bfs.Count > 0)
                            {
                                bf = bfs[0];
                            }
                            if (bf == null)
                            {
                                continue;
                            }
                            bf.DoBeforeHealAsReceiver(c1.cAttribute, c2.cAttribute, tas, cr, ar, turn);
                        }

                        // Heal returns the amount applied; that amount becomes cr.damage and the
                        // tas.data the after-heal hooks see.
                        int r = c1.Heal(c2, tas.data, ar, cr, turn);
                        cr.damage = r;
                        if (cr.debugInfo != null)
                        {
                            cr.debugInfo.heal = r;
                        }
                        tas.data = r;
                        // After-heal hooks run in the same order: skill, caster, receiver.
                        foreach (Buff bt in buffList)
                        {
                            bt.DoAfterHealAsHealer(c1.cAttribute, c2.cAttribute, tas, cr, ar, turn);
                        }

                        btkeys = ToListUtil.ToList(c1.buffDicList.Keys);
                        foreach (BuffType bt in btkeys)
                        {
                            List<Buff> bfs = c1.GetBuffListInEffect(c1.buffDicList[bt]);
                            Buff bf = null;
                            if (bfs.Count > 0)
                            {
                                bf = bfs[0];
                            }
                            if (bf == null)
                            {
                                continue;
                            }
                            bf.DoAfterHealAsHealer(c1.cAttribute, c2.cAttribute, tas, cr, ar, turn);
                        }

                        btkeys = ToListUtil.ToList(c2.buffDicList.Keys);
                        foreach (BuffType bt in btkeys)
                        {
                            List<Buff> bfs = c2.GetBuffListInEffect(c2.buffDicList[bt]);
                            Buff bf = null;
                            if (bfs.Count > 0)
                            {
                                bf = bfs[0];
                            }
                            if (bf == null)
                            {
                                continue;
                            }
                            bf.DoAfterHealAsReceiver(c1.cAttribute, c2.cAttribute, tas, cr, ar, turn);
                        }

                        // Finally, every buff-sign entry on the receiver, across all inner
                        // dictionaries, gets its source buff's healing-receiver hook.
                        foreach( Dictionary<int, BuffSignData> bsdh in c2.cAttribute.buffSignDataHash.Values ){
                            foreach (BuffSignData bsd in bsdh.Values)
                            {
                                bsd.sourceBuff.DoBuffSignDataHealAsHealingReceiver(c1.cAttribute, c2.cAttribute, tas, cr, ar, turn);
                            }
                        }

                    }

                    // Snapshot of the receiver after this hit; DoRealDamage and the end of
                    // ReleaseSkill update these fields later.
                    cr.isDead = c2.IsDead;
                    cr.hp = c2.cAttribute.HP;
                    cr.mp = c2.cAttribute.MP;

                    cr.skillType = this.sID;

                    otr.chResultList.Add(cr);
                }

                // A hit that touched nobody is dropped, so ar.oneTimeResultList can hold fewer
                // records than times, and list indexes can differ from time values.
                if (otr.chResultList.Count == 0)
                {
                    Debug.Log("本次连击" + ri + "没有影响任何角色， 删除");
                    ar.oneTimeResultList.Remove(otr);
                }
                else
                {
                    // c2List has an entry here because a result was recorded. If the summed window
                    // damage on the first target already reaches its HP, the window is committed
                    // now so a later hit can retarget.
                    lastDmgTimes = ri;

                    if (GetTargetChooseType() == TargetChooseType.EnemySingleAnotherAttackLowestHPAfterKill)
                    {
                        if (IsStimulatedDamageMakeDead(ar, firstDmgTimes, lastDmgTimes, c2List[0].PosID))
                        {
                            realDamage = true;
                        }
                    }

                    // Athena orders never commit damage inside ReleaseSkill.
                    if (o.orderType == OrderType.Athena)
                    {
                        realDamage = false;
                    }

                    if (realDamage)
                    {
                        // DoRealDamage may cut the window short on a guard counter-kill or append
                        // hits. ri jumps to its returned index so the loop resumes after it, and
                        // the next window starts one past it.
                        lastDmgTimes = DoRealDamage(c1, ar, turn, o, cht, times, firstDmgTimes, lastDmgTimes, c2List);
                        ri = lastDmgTimes;
                        firstDmgTimes = lastDmgTimes + 1;
                    }
                }
            }

            // Only ComplexAttack orders with a damage skill refund attacker MP after all hits; the
            // formula takes no inputs.
            if (o.orderType == OrderType.ComplexAttack && skill.damage > 0)
            {
                int manaRev = GFormula.runIntFormula(ConstantData.Frm_Mana_Rev_On_Attack, new int[0]);
                c1.RecoverMP(manaRev);
            }

            // Every character whose type is not None and whose HP is zero or less is flagged dead,
            // not only those that went through PreDeadProcess.
            foreach (Character c in battleManager.GetCharacterList())
            {
                if (c.cType == CharacterType.None)
                {
                    continue;
                }
                if (c.cAttribute.HP <= 0)
                {
                    c.IsDead = true;
                }
            }

            // Death-blow bookkeeping is reset, then every recorded entry whose receiver is now
            // dead is marked and passed to CalculatorDeathBlow.
            battleManager.battleQuestBonus.ResetDeathBlowAttackNumbers();
            foreach (OneTimeResult otr in ar.oneTimeResultList)
            {
                foreach (CharacterResult cr in otr.chResultList)
                {
                    if (battleManager.GetCharacter(cr.receiverID).IsDead)
                    {
                        cr.isDead = true;
                        battleManager.battleQuestBonus.CalculatorDeathBlow(cr);
                    }
                }
            }
        }

        /// <summary>
        /// Commits every recorded hit of the action stored on the order in one window, from 0 to
        /// the last list index, with times 0 and no target list, then flags deaths. It returns
        /// without effect when the order has no action or no hit list. Unlike ReleaseSkill, it does
        /// not recount death blows.
        /// </summary>
        public void ReleaseSkillDoDamage(Character c1, Order o, Turn turn)
        {
            ActionResult arr = o.ar;
            if (arr == null)
            {
                return;
            }
            if (arr.oneTimeResultList == null)
            {
                return;
            }

            // Gets a fresh critical-target list; the return value is not needed here.
            DoRealDamage(c1, arr, turn, o, new List<int>(), 0, 0, arr.oneTimeResultList.Count - 1, null);

            foreach (Character c in battleManager.GetCharacterList())
            {
                if (c.cType == CharacterType.None)
                {
                    continue;
                }
                if (c.cAttribute.HP <= 0)
                {
                    c.IsDead = true;
                }
            }

            foreach (OneTimeResult otr in arr.oneTimeResultList)
            {
                foreach (CharacterResult cr in otr.chResultList)
                {

                    if (battleManager.GetCharacter(cr.receiverID).IsDead)
                    {
                        cr.isDead = true;
                    }
                }
            }
        }

        /// <summary>
        /// Adds up damage recorded for posID across hits fromTimes..toTimes and returns true as
        /// soon as the sum reaches that character's current HP. With 100 HP and hits of 40 then 70,
        /// it returns true on the second hit. Shield values are not counted.
        /// </summary>
        protected bool IsStimulatedDamageMakeDead(ActionResult ar, int fromTimes, int toTimes, int posID)
        {
            //确认这个角色被累计伤害击杀

            //把累积伤害加到目标数量上
            int sum = 0;
            foreach (OneTimeResult result in ar.oneTimeResultList)
            {
                if (result.time >= fromTimes && result.time <= toTimes)
                {
                    foreach (CharacterResult cr in result.chResultList)
                    {
                        if (cr.receiverID == posID)
                        {
                            sum += cr.damage;
                            if (sum >= battleManager.GetCharacter(cr.receiverID).cAttribute.HP)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Commits the hits in the window fromTimes..toTimes. It totals damage per position, lets a
        /// one-shot MagicShield or a guard change it, diverts same-row shared damage, then deducts
        /// HP and runs death handling. Skill and event buffs run only for entries of hit toTimes.
        /// Returns the last hit index kept: lower than toTimes after a guard counter-kill, higher
        /// when counter hits were appended.
        /// </summary>
        protected int DoRealDamage(Character c1, ActionResult ar, Turn turn, Order o, List<int> criticalHitTargets, int times, int fromTimes, int toTimes, List<Character> c2List)
        {
            int lastTimeFlag = toTimes;
            //强制生成正确的伤害记录列表

            //统计本次连击伤害

            int[] dmgCountArr = new int[12];

            // dmgCountArr is indexed by receiver position, so it relies on positions 0 to 11; only
            // Beaten entries inside the window are counted.
            foreach (OneTimeResult result in ar.oneTimeResultList)
            {
                if (result.time >= fromTimes && result.time <= toTimes)
                {
                    foreach (CharacterResult cr in result.chResultList)
                    {
                        if (cr.aniType == TargetAniType.Beaten)
                        {
                            dmgCountArr[cr.receiverID] += cr.damage;
                        }
                    }
                }
            }

            List<int> newGuards = new List<int>();
            //统计每一个角色的总伤害

            if (o.athenaAttackGuardPos == -1)
            {
                //只要不是奥西的被保护攻击
                for (int i = 0; i < 12; i++)
                {
                    // This stage runs only when the order has no Athena guard position. Each
                    // position with entries in the window is checked, and sides with a big shield
                    // or holders of HolyShield get no shield or guard handling here.
                    List<CharacterResult> crs = ar.GetCRListByPos(i, fromTimes, toTimes);

                    if (crs.Count == 0)
                    {
                        continue;
                    }
                    // PosID / 6 picks the receiver's side for the big-shield test.
                    Character c2 = battleManager.GetCharacter(i);
                    int c = c2.PosID / 6;
                    if (battleManager.HasBigShield(c))
                    {
                        continue;
                    }

                    //======只要有护盾，不在这个地方生成伤害记录记录========
                    if (c2.HasBuff(BuffType.HolyShield))
                    {
                        continue;
                    }
                    //====================================================


                    if (dmgCountArr[i] >= (c2.cAttribute.HP + c2.cAttribute.value[CharAttrType.Shield]))
                    {//在这里加入瞬间护罩的条件
                        // MagicShield fires once, when the window total reaches HP plus Shield. It
                        // creates a protective buff worth (buffRangeValue + attacker MP /
                        // buffPercentValue) * attacker MaxHP / 100. With 10, MP 200, percent 20
                        // and MaxHP 1000, that is (10 + 10) * 1000 / 100 = 200.
                        Buff b = c2.GetBuff(BuffType.MagicShield);
                        if (b != null && b.alreadyTriggered == false)
                        {
                            B79ProtectShield b2 = b.CreatePassiveGeneratedBuff(1) as B79ProtectShield;
                            b2.buffCreator = c1;
                            b2.buffReceiver = c2;
                            int val = (int)(((fix64)b2.buffRangeValue + (fix64)c1.cAttribute.MP / (fix64)b2.buffPercentValue) * (fix64)c1.cAttribute.value[CharAttrType.MaxHP] / (fix64)100);
                            b2.buffRangeValue = val;
                            b2.SetTriggerType();


                            //检查但是生成盾护不会导致击杀
                            bool isSafe = false;

                            // If HP + Shield + the new value exceeds the window total, the
                            // receiver skips the guard stage; otherwise guard handling still
                            // follows.
                            if ((c2.cAttribute.HP + c2.cAttribute.value[CharAttrType.Shield] + val) > dmgCountArr[i])
                            {
                                isSafe = true;
                            }

                            // The new buff is attached against the receiver's first entry, and the
                            // trigger notice against its last.
                            BuffFactory.GetInstance().AddBuffTo(b2.buffCreator, b2.buffReceiver, b2, crs[0], ar, null, BuffTimeType.BeforeAction);
                            b.CreateAndSendSimpleDoBuffResult(ar, turn, crs[crs.Count - 1]);
                            b.alreadyTriggered = true;

                            if (isSafe == true)
                            {
                                continue;
                            }
                        }
                    }

                    // Guard stage: a qualified guard buff absorbs all of this receiver's window
                    // damage when buffPercentValue is 0 or a draw from nextInt(0, 100) falls below
                    // it.
                    if (dmgCountArr[i] > 0)
                    {
                        bool allowToSendShieldCountDown = true;
                        //========生成护卫动作数据========
                        Buff b = c2.GetGuardBuffWhoIsQualified(ar);
                        if (b != null)
                        {
                            int r = battleManager.GetRandomG().nextInt(0, 100);
                            if (b.buffPercentValue == 0 || (b.buffPercentValue != 0 && r < b.buffPercentValue))
                            {
                                //攻击无效
                                foreach (CharacterResult cr in crs)
                                {
                                    if (cr.whichTime >= fromTimes && cr.whichTime <= toTimes)
                                    {
                                        cr.damage = 0;
                                        cr.isGuarded = true;
                                    }
                                }

                                // A guard that fired earlier still absorbs, but its countdown
                                // notice is not sent again.
                                if (b.alreadyTriggered)
                                {
                                    allowToSendShieldCountDown = false;
                                }
                                // Both the guarded position and the guarding position are recorded
                                // for this action.
                                ar.guardOrGuardedThisAction.Add(c2.PosID);
                                ar.guardOrGuardedThisAction.Add(b.buffCreator.PosID);

                                b.alreadyTriggered = true;
                                P1020Guard temb = b as P1020Guard;
                                // The guard buff keeps the position it protected and this action.
                                temb.lastGuardPos = c2.PosID;	//标记
                                temb.triggerAR = ar;

                                //反击
                                newGuards.Add(b.buffCreator.PosID);
                                // Counter hits on the guard run from fromTimes to toTimes, or to
                                // times - 1 for kill-and-retarget skills. Each is real only on its
                                // last index, or on every index when targets are re-picked each
                                // hit.
                                int counterLastTime = toTimes;
                                //反击生成
                                if (GetTargetChooseType() == TargetChooseType.EnemySingleAnotherAttackLowestHPAfterKill)
                                {
                                    counterLastTime = times - 1;
                                }

                                for (int ai = fromTimes; ai <= counterLastTime; ai++)
                                {
                                    CharacterResult tcr = new CharacterResult();
                                    tcr.whichTime = ai;
                                    tcr.receiverID = b.buffCreator.PosID;
                                    tcr.skillType = this.sID;
                                    tcr.guardPos = c2.PosID;    //台词用	
                                    bool realDamage = ai == counterLastTime || bFindTargetEveryTime;
                                    // The attacker strikes the guard using the stored skillTable
                                    // and no bonus.
                                    tcr.damage = c1.Attack(b.buffCreator, skillTable, o, ar, tcr, realDamage, 0, false);
                                    tcr.aniType = TargetAniType.Beaten;
                                    if (ai == fromTimes)
                                    {
                                        if (allowToSendShieldCountDown)
                                        {
                                            b.CreateAndSendSimpleDoBuffResult(ar, turn, tcr);
                                        }
                                    }

                                    // When the counter outlasts the recorded hits (compared
                                    // against list length), a new hit record is appended with a
                                    // zero-damage Beaten entry for the guarded character, and the
                                    // return index moves to it.
                                    if (ai >= ar.oneTimeResultList.Count)
                                    {
                                        OneTimeResult otr = new OneTimeResult(ar.characterID, ar.skill.sID);
                                        otr.time = ai;
                                        ar.oneTimeResultList.Add(otr);

                                        lastTimeFlag = ai;

                                        CharacterResult mm = new CharacterResult();
                                        mm.whichTime = ai;
                                        mm.receiverID = c2.PosID;
                                        mm.skillType = this.sID;
                                        mm.damage = 0;
                                        mm.aniType = TargetAniType.Beaten;
                                        ar.oneTimeResultList[ai].chResultList.Add(mm);		//填充死亡对象
                                    }

                                    ar.oneTimeResultList[ai].chResultList.Add(tcr);


                                    // Once the guard's running damage from fromTimes reaches its
                                    // HP, the window ends at this hit, later hit records are
                                    // removed, and no more counter hits are made.
                                    if (IsStimulatedDamageMakeDead(ar, fromTimes, ai, tcr.receiverID))
                                    {
                                        lastTimeFlag = ai;
                                        toTimes = lastTimeFlag;
                                        for (int ni = ar.oneTimeResultList.Count - 1; ni >= 0; ni--)
                                        {
                                            if (ar.oneTimeResultList[ni].time > lastTimeFlag)
                                            {
                                                ar.oneTimeResultList.Remove(ar.oneTimeResultList[ni]);
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //标记为真实伤害的角色检验是否有伤害替换行为

            List<DoBuffResult> shareDamageList = new List<DoBuffResult>();
            // Damage sharing applies to each non-missed Beaten entry in the window, unless its
            // receiver has HolyShield or its side has a big shield. A same-row ally buff moves a
            // buffRangeValue share of the damage off the entry. The moved amount is cut again by a
            // y share before being queued for the buff's receiver.
            foreach (OneTimeResult result in ar.oneTimeResultList)
            {
                if (result.time >= fromTimes && result.time <= toTimes)
                {
                    for (int i = result.chResultList.Count - 1; i >= 0; i--)
                    {
                        CharacterResult cr = result.chResultList[i];
                        if (cr.miss || cr.aniType != TargetAniType.Beaten)
                        {
                            continue;
                        }
                        Character c = battleManager.GetCharacter(cr.receiverID);
                        //======只要有护盾，伤害替换作废========
                        if (c.HasBuff(BuffType.HolyShield))
                        {
                            continue;
                        }
                        //====================================================
                        int cn = c.PosID / 6;
                        //检测是否存在大盾。
                        if (battleManager.HasBigShield(cn))
                        {
                            continue;
                        }
                        //检测伤害替换
                        Buff b2 = c.GetTheSameRowAllyBuff(BuffType.ShareDamageWithSameRowAlly);
                        if (b2 != null)
                        {
                            int substitution = MathHelper.Percentage(cr.damage, b2.buffRangeValue);
                            cr.damage -= substitution;
                            substitution -= MathHelper.Percentage(substitution, b2.y);
                            DoBuffResult newdr = b2.CreateDoBuffResult(b2.buffReceiver, b2.buffReceiver, substitution, cr);
                            shareDamageList.Add(newdr);
                        }
                    }
                }
            }

            int tempNum = 0;
            int orderCnt = ar.oneTimeResultList.Count;

            // Apply stage: every non-missed Beaten entry in the window deducts HP and goes through
            // PreDeadProcess as a final hit. Entries of an Athena guard attack take the order's
            // guard position first.
            foreach (OneTimeResult result in ar.oneTimeResultList)
            {
                if (result.time >= fromTimes && result.time <= toTimes)
                {
                    foreach (CharacterResult cr in result.chResultList)
                    {

                        bool isChOK = result.time == toTimes || tempNum == (orderCnt - 1);

                        Character c2 = battleManager.GetCharacter(cr.receiverID);
                        if (cr.aniType == TargetAniType.Beaten)
                        {
                            if (o.athenaAttackGuardPos != -1)
                            {
                                cr.guardPos = o.athenaAttackGuardPos;
                            }

                            if (cr.miss == false)
                            {
                                // DamageHP uses the entry's own attribute value as the damage
                                // attribute.
                                c1.DamageHP(c2, cr.damage, ar, cr, turn, (AttributeType)cr.attribute);
                                PreDeadProcess(c1, c2, true, o, turn, ar, cr, c1.skillManager);
                                cr.hp = c2.cAttribute.HP;
                                cr.mp = c2.cAttribute.MP;

                                // Stone holders collect damage. An entry is added while
                                // beatenTimes is at most x_value, and every hit raises the count;
                                // with x_value 3, hits seen at counts 0 to 3 are added.
                                // ProcessEventBuffs releases the total once the count reaches
                                // x_value.
                                if(c2.HasBuff(BuffType.Stone)){
                                    B36Stone stone = c2.GetBuff(BuffType.Stone) as B36Stone;
                                    if(stone.beatenTimes <= stone.x_value){
                                        stone.beatenDamages += cr.damage;
                                    }
                                    stone.beatenTimes++;
                                }
                            }
                        }
                    }
                    // Only entries of the window's last hit run skill buffs, event buffs and
                    // queued shared damage, so each receiver reacts once per committed window.
                    if (result.time == toTimes)
                    {
                        foreach (CharacterResult cr in result.chResultList)
                        {
                            Character c2 = battleManager.GetCharacter(cr.receiverID);
                            //有附加buff的技能
                            if (sID != SkillID.TransformGod && cr.isGuarded == false)
                            {
                                // TransformGod already applied its buffs before damage, and
                                // guarded entries receive none.
                                ProcessSkillBuffs(c1, c2, ar, cr, turn, o, true);
                            }
                            ProcessEventBuffs(cr.damage, c1, c2, ar, cr, turn, true, criticalHitTargets);

                            // Queued shared damage is matched to its entry by reference.
                            // BuffAttack deals it to the sharing buff's receiver, and two results
                            // are logged, the second with a minus tip and the receiver's death
                            // state.
                            if (shareDamageList.Count > 0)
                            {
                                foreach (DoBuffResult dr in shareDamageList)
                                {
                                    if (dr.cr == cr)
                                    {
                                        c1.BuffAttack(dr.buff.buffReceiver, dr.resultValue, ar, turn, (AttributeType)cr.attribute);
                                        ar.buffResultAfterHitList.Add(dr);
                                        DoBuffResult newdr = dr.buff.CreateDoBuffResult(dr.buff.buffReceiver, dr.buff.buffReceiver, dr.resultValue, cr, true);
                                        newdr.buff.buffTipApp = "-" + dr.resultValue;
                                        newdr.isDead = dr.buff.buffReceiver.IsDead;
                                        ar.buffResultAfterHitList.Add(newdr);
                                    }
                                }
                            }
                        }
                    }
                }
                tempNum++;
            }


            return lastTimeFlag;
        }

        /// <summary>
        /// Each buff of the skill is tried on c2, gated by its create condition; under an Athena
        /// guard attack, only AttackNow passes. The trigger argument passed in does not affect the
        /// outcome.
        /// </summary>
        protected void ProcessSkillBuffs(Character c1, Character c2, ActionResult ar, CharacterResult cr, Turn turn, Order o, bool trigger)
        {
            foreach (Buff buff in buffList)
            {
                trigger = true;
                if (trigger)
                {
                    bool trigger2 = buff.MeetsBuffCreateCondition(battleManager.GetRandomG(), c1, c2, skillTable.attrribute, cr);
                    trigger = trigger && trigger2;
                }
                if (o.athenaAttackGuardPos != -1 && buff.buffType != BuffType.AttackNow)
                {// 奥西技能的附加BUFF只允许部分
                    trigger = false;
                }
                if (trigger)
                {
                    BuffFactory.GetInstance().AddBuffTo(c1, c2, buff, cr, ar, turn, BuffTimeType.AfterAction);
                    // A sound-table entry with hitted 1 for the applied buff marks the entry as
                    // debuff-hit.
                    var songxt = SkillSoundReader.GetInstance().GetTable(SkillSoundReader.GetInstance().GetBuffEffectKey(buff));
                    if(songxt != null && songxt.hitted == 1 && cr != null){
                        cr.debuffHit = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the after-hit reactions for one receiver entry. Beaten entries get life drain, MP
        /// gains, dodge hooks, the receiver's on-hit and on-kill hooks, Stone release, thorns, kill
        /// recovery, the attacker's hit hooks and every other character's reactions. Other entries
        /// only get the attacker's ally-magic hooks when both sides share a team. All rolls use
        /// battleManager's generator, so call order shapes later draws.
        /// </summary>
        protected void ProcessEventBuffs(int damage, Character c1, Character c2, ActionResult ar, CharacterResult cr, Turn turn, bool lastHit, List<int> criticalHitTargets)
        {
            if (cr.aniType == TargetAniType.Beaten)
            {
                //====自分吸血====

                if (damage > 0 && c1.cAttribute.value[CharAttrType.DrainHP] > 0)
                {
                    // Drain heals the attacker by damage * formula(DrainHP) / 1000; 500 damage
                    // with a formula value of 100 gives 50. The amount Heal actually restored is
                    // logged as a generated buff result.
                    int recHP = (int)((fix64)damage * (fix64)GFormula.runIntFormula(ConstantData.Frm_Drain, new int[]{c1.cAttribute.value[CharAttrType.DrainHP]}) / (fix64)1000);
                    recHP = c1.Heal(c1, recHP, ar, cr, turn);
                    Buff b = BuffFactory.GetInstance().CreateBuff(BuffType.DrainHPByDamagePercent);
                    b.SetTriggerType();
                    b.buffCreator = c1;
                    b.buffReceiver = c1;
                    b.resultValue = recHP;
                    b.buffTipApp = "+" + recHP;
                    DoBuffResult m = b.CreateDoBuffResult(b.buffCreator, b.buffReceiver, b.resultValue, cr, true);
                    ar.buffResultAfterHitList.Add(m);
                }

                // shieldValid is true when the receiver's side has a big shield or this entry
                // broke one; when true, it suppresses the MP gain and most hit hooks below.
                bool shieldValid = battleManager.HasBigShield(c2.PosID / 6);

                if(cr != null){
                    shieldValid = shieldValid || cr.breakBigShield;
                }

                //================怒气攻击================
                if (shieldValid == false && ar.recoveredMpThisAction[c2.PosID] == false)
                {
                    // The receiver gains MP once per action from all damage recorded on it in the
                    // whole action, as an integer percent of MaxHP: 250 damage on 1000 MaxHP gives
                    // 25 before the formula.
                    int attackPreDmgCount = 0;
                    foreach (OneTimeResult reader in ar.oneTimeResultList)
                    {
                        foreach (CharacterResult reader2 in reader.chResultList)
                        {
                            if (reader2.receiverID == c2.PosID)
                            {
                                attackPreDmgCount += reader2.damage;
                            }
                        }
                    }
                    if (attackPreDmgCount > 0)
                    {
                        int hpPercent = attackPreDmgCount * 100 / c2.cAttribute.value[CharAttrType.MaxHP];
                        int manaRev = GFormula.runIntFormula(ConstantData.Frm_Mana_Rev_On_Hit, new int[] { hpPercent });
                        c2.RecoverMP(manaRev);
                    }
                    // The flag is set even when no damage was found, so the receiver gains no MP
                    // from later entries of this action.
                    ar.recoveredMpThisAction[c2.PosID] = true;
                }
                // Critical ComplexAttack hits give the attacker MP once per action. The flag array
                // is shared with receiver gains, so an attacker already flagged this action gets
                // nothing here.
                if (turn.GetCurrentOrder().orderType == OrderType.ComplexAttack && cr.isCriticalHit && ar.recoveredMpThisAction[c1.PosID] == false)
                {
                    c1.RecoverMP(GFormula.runIntFormula(ConstantData.Frm_Crit_Mana_Rev, new int[0]));
                    ar.recoveredMpThisAction[c1.PosID] = true;
                }

                // Defeat MP goes to the attacker whenever a final hit leaves HP at zero or below,
                // with no once-per-action limit.
                if (lastHit && c2.cAttribute.HP <= 0)
                {
                    c1.RecoverMP(GFormula.runIntFormula(ConstantData.Frm_Mana_Rev_On_Defeat, new int[0]));
                }

                //=============神之问答==================
                bool passiveValid = false;

                // On a miss, the first in-effect buff of each of the receiver's buff types rolls
                // against its rate and runs its dodge hook; a rate of 0 always fires.
                if (cr.miss)
                {
                    passiveValid = c1.cAttribute.CanSeeThrough == false || !c1.passiveSkillEnabled;
                    passiveValid = (passiveValid && c2.passiveSkillEnabled);
                    passiveValid = passiveValid && !c2.HasBuff(BuffType.Stone);
                    List<BuffType> bts = ToListUtil.ToList(c2.buffDicList.Keys);
                    foreach (BuffType bt in bts)
                    {
                        List<Buff> bfs = c2.GetBuffListInEffect(c2.buffDicList[bt]);
                        Buff b = null;
                        if (bfs.Count > 0)
                        {
                            b = bfs[0];
                        }
                        if (b == null)
                        {
                            continue;
                        }

                        b.whoIsAttacking = c1;
                        b.whoIsAttacked = c2;
                        int t = battleManager.GetRandomG().nextInt(0, 100);
                        if (t < b.rate || b.rate == 0)
                        {
                            b.DoWhenDodge(cr, ar, turn);
                        }
                    }
                }

                // isMiss stays true only if no entry against this receiver in the whole action
                // landed.
                bool isMiss = true;
                foreach (OneTimeResult reader in ar.oneTimeResultList)
                {
                    foreach (CharacterResult reader2 in reader.chResultList)
                    {
                        if (reader2.receiverID == cr.receiverID && reader2.miss == false)
                        {
                            isMiss = false;
                        }
                    }
                }
                //反噬的Debuff程序
                if (lastHit)
                {
                    // On the final hit, Sleep, SleepNightmare and Curse always qualify for the
                    // hit-regardless-of-miss hook. Other buffs qualify only under a ComplexAttack
                    // order, and permanent ones also need passiveValid: the attacker cannot see
                    // through or has passives off, the receiver has passives on, and it is not
                    // stoned.
                    passiveValid = c1.cAttribute.CanSeeThrough == false || !c1.passiveSkillEnabled;
                    passiveValid = (passiveValid && c2.passiveSkillEnabled);
                    passiveValid = passiveValid && !c2.HasBuff(BuffType.Stone);
                    List<BuffType> bts2 = ToListUtil.ToList(c2.buffDicList.Keys);
                    foreach (BuffType bt in bts2)
                    {
                        List<Buff> bfs = c2.GetBuffListInEffect(c2.buffDicList[bt]);
                        Buff b = null;
                        if (bfs.Count > 0)
                        {
                            b = bfs[0];
                        }
                        if (b == null)
                        {
                            continue;
                        }


                        bool passiveValid2 = false;
                        if (b.buffType == BuffType.Sleep || b.buffType == BuffType.SleepNightmare || b.buffType == BuffType.Curse)
                        {
                            passiveValid2 = true;
                        }
                        else if (turn.GetCurrentOrder().orderType == OrderType.ComplexAttack)
                        {
                            if (b.isPermernent)
                            {
                                if (passiveValid)
                                {
                                    passiveValid2 = true;
                                }
                            }
                            else
                            {
                                passiveValid2 = true;
                            }
                        }


                        if (passiveValid2)
                        {
                            b.whoIsAttacking = c1;
                            b.whoIsAttacked = c2;
                            int t = battleManager.GetRandomG().nextInt(0, 100);
                            // Rolled against the buff's rate; nothing fires while shieldValid
                            // holds.
                            if (shieldValid == false && (t < b.rate || b.rate == 0))
                            {
                                b.DoWhenBeHitNoMatterMissOrNot(cr, ar, turn);
                            }
                        }
                    }


                }

                if (isMiss == false)
                {
                    // Stone release, once beatenTimes reaches x_value: the stored total is reduced
                    // to a buffPercentValue share, dealt to the stone holder through the
                    // attacker's BuffAttack and logged, and the stone is removed.
                    B36Stone stone = (c2.GetBuff(BuffType.Stone) as B36Stone);
                    if(stone != null && stone.beatenTimes >= stone.x_value){
                        //after stop attack back
                        stone.beatenDamages = MathHelper.Percentage(stone.beatenDamages, stone.buffPercentValue);
                        c1.BuffAttack(c2, stone.beatenDamages, ar, turn, AttributeType.Buff);
                        DoBuffResult dr = stone.CreateDoBuffResult(c2, c2, stone.beatenDamages, cr, true);
                        dr.isDead = c2.IsDead;
                        dr.buff.buffTipApp = "-" + stone.beatenDamages;
                        ar.buffResultAfterHitList.Add(dr);
                        c2.RemoveBuff(stone, ar, cr, turn);
                    }

                    if (lastHit)
                    {
                        // Landed final hit: the same eligibility rules now gate be-hit hooks and,
                        // with a separate roll, be-killed hooks when the receiver is dead. Both,
                        // and thorns, are skipped under shieldValid.
                        passiveValid = c1.cAttribute.CanSeeThrough == false || !c1.passiveSkillEnabled;
                        passiveValid = (passiveValid && c2.passiveSkillEnabled);
                        passiveValid = passiveValid && !c2.HasBuff(BuffType.Stone);
                        List<BuffType> bts3 = ToListUtil.ToList(c2.buffDicList.Keys);
                        if( shieldValid == false ){
                            foreach (BuffType bt in bts3)
                            {
                                List<Buff> bfs = c2.GetBuffListInEffect(c2.buffDicList[bt]);
                                Buff b = null;
                                if (bfs.Count > 0)
                                {
                                    b = bfs[0];
                                }
                                if (b == null)
                                {
                                    continue;
                                }


                                bool passiveValid2 = false;

                                if (b.buffType == BuffType.Sleep || b.buffType == BuffType.SleepNightmare || b.buffType == BuffType.Curse)
                                {
                                    passiveValid2 = true;
                                }
                                else if (turn.GetCurrentOrder().orderType == OrderType.ComplexAttack)
                                {
                                    if (b.isPermernent)
                                    {
                                        if (passiveValid)
                                        {
                                            passiveValid2 = true;
                                        }
                                    }
                                    else
                                    {
                                        passiveValid2 = true;
                                    }
                                }


                                if (passiveValid2)
                                {
                                    b.whoIsAttacking = c1;
                                    b.whoIsAttacked = c2;
                                    int t = battleManager.GetRandomG().nextInt(0, 100);
                                    if (shieldValid == false && (t < b.rate || b.rate == 0))
                                    {
                                        b.DoWhenBeHit(cr, ar, turn);
                                    }
                                    
                                    if (c2.IsDead)
                                    {
                                        t = battleManager.GetRandomG().nextInt(0, 100);
                                        if (shieldValid == false && (t < b.rate || b.rate == 0))
                                        {
                                            b.DoWhenBeKilled(cr, ar, turn);
                                        }
                                    }
                                }
                            }
                            //THORNS
                            if (c2.cAttribute.value[CharAttrType.Thorn] > 0)
                            {
                                // Thorns answer entries with attribute 1 or 5. They use all damage
                                // the receiver took in the action, times formula(Thorn) / 1000,
                                // dealt back to the attacker; 800 damage with a formula value of
                                // 250 returns 200.
                                if (cr.attribute == 1 || cr.attribute == 5)
                                {
                                    int phyDamageCount = 0;
                                    foreach(OneTimeResult otr in ar.oneTimeResultList){
                                        foreach(CharacterResult otc in otr.chResultList){
                                            if(otc.receiverID == cr.receiverID){
                                                phyDamageCount += otc.damage;
                                            }
                                        }
                                    }
                                    int thornsDamage = (int)((fix64)phyDamageCount * (fix64)GFormula.runIntFormula(ConstantData.Frm_Thorns_Damage, new int[]{c2.cAttribute.value[CharAttrType.Thorn]}) / (fix64)1000);
                                    c2.BuffAttack(c1, thornsDamage, ar, turn, AttributeType.Buff);
                                    Buff b2 = BuffFactory.GetInstance().CreateBuff(BuffType.ThornHurtTarget);
                                    b2.SetTriggerType();
                                    b2.buffCreator = c2;
                                    b2.buffReceiver = c1;
                                    b2.resultValue = thornsDamage;
                                    DoBuffResult r3 = b2.CreateDoBuffResult(c1, c1, thornsDamage, cr, true);
                                    r3.buff.buffTipApp = "-" + thornsDamage;
                                    r3.isDead = c1.IsDead;
                                    ar.buffResultAfterHitList.Add(r3);
                                }
                            }
                        }

                        //生成杀死反馈
                        if (c2.IsDead)
                        {
                            // KillRecovery heals the attacker by a flat amount on a kill, logging
                            // what Heal actually restored.
                            int killRecovery = c1.cAttribute.value[CharAttrType.KillRecovery];
                            if (killRecovery > 0)
                            {
                                int recHP = c1.Heal(c1, killRecovery, ar, cr, turn);
                                Buff b = BuffFactory.GetInstance().CreateBuff(BuffType.RecoverHPMPWhenMakeAnKilling);
                                b.SetTriggerType();
                                b.buffCreator = c1;
                                b.buffReceiver = c1;
                                b.resultValue = recHP;
                                b.buffTipApp = "+" + recHP;
                                DoBuffResult m = b.CreateDoBuffResult(b.buffCreator, b.buffReceiver, b.resultValue, cr, true);
                                ar.buffResultAfterHitList.Add(m);
                            }
                        }

                        // The attacker's own hooks run only if the receiver has passives off or
                        // cannot see through. They also need the final hit, attacker passives on,
                        // no Stone on the attacker, and a ComplexAttack order. WhenKillSomeOne
                        // buffs roll a second time for the kill hook.
                        if (c2.passiveSkillEnabled == false || !c2.cAttribute.CanSeeThrough)
                        {
                            if (lastHit && c1.passiveSkillEnabled && c1.HasBuff(BuffType.Stone) == false)
                            {
                                List<BuffType> bts4 = ToListUtil.ToList(c1.buffDicList.Keys);
                                foreach (BuffType bt in bts4)
                                {
                                    List<Buff> bfs = c1.GetBuffListInEffect(c1.buffDicList[bt]);
                                    Buff b = null;
                                    if (bfs.Count > 0)
                                    {
                                        b = bfs[0];
                                    }
                                    if (b == null)
                                    {
                                        continue;
                                    }

                                    if (turn.GetCurrentOrder().orderType == OrderType.ComplexAttack)
                                    {
                                        b.whoIsAttacking = c1;
                                        b.whoIsAttacked = c2;
                                        int t = battleManager.GetRandomG().nextInt(0, 100);
                                        if (t < b.rate || b.rate == 0)
                                        {
                                            b.DoWhenHitSomeone(cr, ar, turn);
                                        }

                                        if (b.triggerType == BuffTriggerType.WhenKillSomeOne
                                            && c2.IsDead)
                                        {
                                            t = battleManager.GetRandomG().nextInt(0, 100);
                                            if (t < b.rate || b.rate == 0)
                                            {
                                                b.whoIsAttacking = c1;
                                                b.whoIsAttacked = c2;
                                                b.DoWhenKillSomeone(cr, ar, turn);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //其他角色的BUFF
                        List<Character> listc = battleManager.GetCharacterList();
                        // Every character other than the receiver, dead or alive and including the
                        // attacker, with passives on and not stoned, rolls once per buff type.
                        // Allies of the receiver get the be-hit hook (unless shielded) and the
                        // be-killed hook; anyone gets the any-one-else-killed hook.
                        foreach (Character c in listc)
                        {
                            if (c.passiveSkillEnabled == true && c.HasBuff(BuffType.Stone) == false && c.PosID != c2.PosID)
                            {
                                List<BuffType> bts5 = ToListUtil.ToList(c.buffDicList.Keys);
                                foreach (BuffType bt in bts5)
                                {
                                    List<Buff> bfs = c.GetBuffListInEffect(c.buffDicList[bt]);
                                    Buff b = null;
                                    if (bfs.Count > 0)
                                    {
                                        b = bfs[0];
                                    }
                                    if (b == null)
                                    {
                                        continue;
                                    }

                                    int t = battleManager.GetRandomG().nextInt(0, 100);
                                    if (t < b.rate || b.rate == 0)
                                    {
                                        b.whoIsAttacking = c1;
                                        b.whoIsAttacked = c2;
                                        if (c.IsSameTeam(c2))
                                        {
                                            if (shieldValid == false)
                                            {
                                                b.DoWhenAlliesBeHit(cr, ar, turn);
                                            }
                                            if (c2.IsDead)
                                            {
                                                b.DoWhenAlliesBeKilled(cr, ar, turn);
                                            }
                                        }
                                        if (c2.IsDead)
                                        {
                                            b.DoWhenAnyOneElseBeKilled(cr, ar, turn);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-Beaten entries, such as heals, trigger only the attacker's ally-magic hooks,
                // and only when receiver and attacker share a team.
                if (c2.IsSameTeam(c1))
                {
                    List<BuffType> bts5 = ToListUtil.ToList(c1.buffDicList.Keys);
                    foreach (BuffType bt in bts5)
                    {
                        List<Buff> bfs = c1.GetBuffListInEffect(c1.buffDicList[bt]);
                        Buff b = null;
                        if (bfs.Count > 0)
                        {
                            b = bfs[0];
                        }
                        if (b == null)
                        {
                            continue;
                        }

                        b.whoIsAttacking = c1;
                        b.whoIsAttacked = c2;
                        b.DoMagicOnAllies(cr, ar, turn);
                    }
                }
            }
        }

        /// <summary>
        /// Raw range code from the table row; GetTargetByRange compares it with "S" and "M".
        /// </summary>
        public string GetRange()
        {
            return skillTable.range;
        }
        public List<int> GetStrongShieldTargets()
        {
            return strongShield;
        }
        /// <summary>
        /// Lists living, non-stoned opposing positions the caster at charID can reach. While
        /// battleManager.IsAnyFrontRowAllDead(yC) is false, range S stops after the opposing front
        /// row (its first three slots). Range M does the same only for a caster beyond oL, which
        /// means positions 3..5 or 9..11.
        /// </summary>
        public List<int> GetTargetByRange(int charID)
        {
            int yC, oL;
            // yC is the first position of the opposing side; oL is the last front-row position of
            // the caster's own side.
            yC = charID < 6 ? 6 : 0;		//defense : enemy
            oL = charID < 6 ? 2 : 8;

            List<int> tmp = new List<int>();

            for (int i = yC; i < yC + 6; i++)
            {
                if (battleManager.IsAnyFrontRowAllDead(yC) == false)
                {
                    if (skillTable.range.Equals("S") && i > yC + 2)
                    {		//単体攻撃
                        break;
                    }
                    if (skillTable.range.Equals("M"))
                    {		//中距離攻撃
                        if (charID > oL && i > yC + 2)
                        {
                            break;
                        }
                    }
                }
                // Dead or stoned positions are never candidates, whatever the range.
                if (battleManager.GetCharacter(i).IsDeadOrStone() == false)
                {
                    tmp.Add(i);
                }
            }

            // Unless the caster can see through, a single-target skill cannot reach slot i + 3
            // behind a living front-row holder of a strong shield; such slots move from the list
            // into strongShield. For example, a shielded character at 7 hides position 10.
            strongShield.Clear();
            Character cho = battleManager.GetCharacter(charID);
            if (cho.cAttribute.CanSeeThrough == false)
            {
                for (int i = yC; i < yC + 3; ++i)
                {

                    Character c = battleManager.GetCharacter(i);
                    if (c != null && c.IsDeadOrStone() == false)
                    {
                        if (c.cAttribute.HasStrongShield && IsSingle())
                        {
                            if (tmp.Contains(i + 3))
                            {
                                tmp.Remove(i + 3);
                                strongShield.Add(i + 3);
                            }
                        }

                    }
                }
            }

            // A living misleader within reach becomes the only target; if it is out of reach, the
            // list is unchanged.
            if(cho.misLeadPos != -1 && battleManager.GetCharacter(cho.misLeadPos).IsDead == false)
            {
                if(tmp.Contains(cho.misLeadPos))
                {
                    tmp.Clear();
                    tmp.Add(cho.misLeadPos);
                }
            }

            return tmp;
        }

        /// <summary>
        /// Returns the chosen position as given, without a range check.
        /// </summary>
        public virtual List<int> GetTargetsManually(int targetID, int charID)
        {
            List<int> tmp = new List<int>();
            tmp.Add(targetID);
            return tmp;
        }
        /// <summary>
        /// Enemy-side casters use the reduced ai_tag logic, and others the full dispatch. Returns
        /// null when no target is found, otherwise a one-element list.
        /// </summary>
        public virtual List<int> GetTargets(int charID)
        {
            int target = -1;
            List<int> targets = GetAllTargetsThatCouldBeSelected(charID);
            Character c = battleManager.GetCharacter(charID);

            if (targets.Count > 0)
            {
                if (c.IsEnemy())
                {
                    target = GetTargetByEnemyOrderAILogic(c, targets);
                }
                else
                {
                    target = GetTargetByOrderAILogic(c, targets);
                }
            }
            if (target == -1)
            {
                return null;
            }
            List<int> tmp = new List<int>();
            tmp.Add(target);
            return tmp;
        }

        /// <summary>
        /// Only the two single-enemy types count; IsSingle gates the strong-shield hiding in
        /// GetTargetByRange.
        /// </summary>
        public bool IsSingle()
        {
            return (GetTargetChooseType() == TargetChooseType.EnemySingle || GetTargetChooseType() == TargetChooseType.EnemySelectOneRandomOne);

        }

        /// <summary>
        /// Picks through GetTargetByOrderAILogic whatever the caster's side, so the result follows
        /// ai_tag; null when no target is found.
        /// </summary>
        public virtual List<int> GetMinHpEnemy(int charID)
        {
            int target = -1;
            List<int> targets = GetAllTargetsThatCouldBeSelected(charID);
            Character c = battleManager.GetCharacter(charID);
            if (targets.Count > 0)
            {
                target = GetTargetByOrderAILogic(c, targets);
            }
            if (target == -1)
            {
                return null;
            }
            List<int> tmp = new List<int>();
            tmp.Add(target);
            return tmp;
        }


        /// <summary>
        /// The base version is range-based targeting; CanBeReleasedByCharacter, GetTargets and
        /// GetMinHpEnemy all go through this hook.
        /// </summary>
        public virtual List<int> GetAllTargetsThatCouldBeSelected(int charID)
        {
            return GetTargetByRange(charID);
        }

        /// <summary>
        /// True for the ten ally- or self-targeting types listed.
        /// </summary>
        public bool IsAllices()
        {
            TargetChooseType type = GetTargetChooseType();
            return type == TargetChooseType.AlliesSingle
                || type == TargetChooseType.AlliesAnyRow
                || type == TargetChooseType.AlliesBackRow
                || type == TargetChooseType.AlliesFrontRow
                || type == TargetChooseType.AlliesAnyColumn
                || type == TargetChooseType.AlliesAll
                || type == TargetChooseType.Self
                || type == TargetChooseType.AlliesSingleWithOutSelf
                || type == TargetChooseType.AlliesSameRow
                || type == TargetChooseType.TheLowestHPAlly
                ;
        }

        /// <summary>
        /// Chaos picks at random among every living position on both sides except the caster.
        /// </summary>
        public virtual List<int> GetTargetsWhenInChaos(int charID)
        {
            List<int> targets = new List<int>();
            List<int> tmp = new List<int>();
            for (int i = 0; i < 12; i++)
            {
                Character c = battleManager.GetCharacter(i);
                if (c.IsDead)
                {
                    continue;
                }
                if (c.PosID == charID)
                {
                    continue;
                }
                targets.Add(i);
            }
            int r = battleManager.GetRandomG().nextInt(0, targets.Count);
            tmp.Add(targets[r]);
            return tmp;
        }

        /// <summary>
        /// Classifies the table move code: 2, 3, 5 and 11 count as long range.
        /// </summary>
        public bool IsLongRangeAttack()
        {
            if (this.skillTable.move == 3 || this.skillTable.move == 5 || this.skillTable.move == 11 || this.skillTable.move == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Codes 1, 7, 9 and 12 to 16 count as moving to attack; 7 and 9 are also charge codes.
        /// </summary>
        public bool IsMoveToAttack()
        {
            if (skillTable.move == 1 || skillTable.move == 12 || skillTable.move == 7 || skillTable.move == 9 || skillTable.move == 13 || skillTable.move == 14 || skillTable.move == 15 || skillTable.move == 16)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Codes 7 to 10 count as charge; IsChargeMiddleAttack accepts only 8 and 9.
        /// </summary>
        public bool IsChargeAttack()
        {
            if (skillTable.move == 7 || skillTable.move == 10 || skillTable.move == 8 || skillTable.move == 9)
            {
                return true;
            }
            return false;
        }
        public bool IsChargeMiddleAttack()
        {
            if (skillTable.move == 8 || skillTable.move == 9)
            {
                return true;
            }
            return false;
        }
        #region AI Logic

        /// <summary>
        /// Scores each candidate by simulated damage / MaxHP; a HolyShield holder scores 0 unless
        /// this is slot 0. Sorts the caller's list in place, then picks at random among those tied
        /// for the top score: ratios 0.5, 0.8, 0.8 leave two candidates. Returns -1 for an empty
        /// list.
        /// </summary>
        protected virtual int GetMaxSimulateDamageHpRatioTarget(Character c, List<int> targets)
        {
            int target = -1;
            Dictionary<int, fix64> h = new Dictionary<int, fix64>();

            for (int i = 0; i < targets.Count; i++)
            {
                Character cc = battleManager.GetCharacter(targets[i]);

                fix64 f2 = ((fix64)c.GetSimulateDamage(cc, this)) / ((fix64)cc.cAttribute.value[CharAttrType.MaxHP]);
                //与盾有关的操作
                if (slotID != 0 && cc.HasBuff(BuffType.HolyShield))
                {
                    f2 = (fix64)0;
                }

                h.Add(targets[i], f2);
            }
            // Descending exchange sort on the scores in h.
            for (int i = 0; i < targets.Count - 1; i++)
            {
                for (int j = i + 1; j < targets.Count; j++)
                {
                    if (h[ targets[j] ] > h[ targets[i] ])
                    {
                        int tmp = targets[j];
                        targets[j] = targets[i];
                        targets[i] = tmp;
                    }

                }
            }
            List<int> tmp2 = new List<int>();
            // Keeps the leading run of equal top scores.
            for (int i = 0; i < targets.Count; i++)
            {
                if (i == 0)
                {
                    tmp2.Add(targets[i]);
                }
                else
                {
                    if (h[targets[i]] < h[targets[i - 1]])
                    {
                        break;
                    }
                    tmp2.Add(targets[i]);
                }

            }
            if (tmp2.Count == 1)
            {
                target = tmp2[0];
            }
            else if (tmp2.Count > 1)
            {
                int r = battleManager.GetRandomG().nextInt(0, tmp2.Count);
                target = tmp2[r];
            }
            return target;

        }

        /// <summary>
        /// The lowest HP/MaxHP wins and the first of equal ratios is kept; an empty list returns
        /// -1.
        /// </summary>
        protected int GetLeastHpRatioTarget(List<int> targets)
        {
            fix64 rmin = (fix64)100;
            int target = -1;
            for (int i = 0; i < targets.Count; i++)
            {
                Character c = battleManager.GetCharacter(targets[i]);
                fix64 r = ((fix64)c.cAttribute.HP / (fix64)c.cAttribute.value[CharAttrType.MaxHP]);
                if (r < rmin)
                {
                    rmin = r;
                    target = targets[i];
                }
            }
            return target;
        }

        /// <summary>
        /// Scores candidates for this skill's buffs. Per buff, a target already holding that type
        /// is reset to 0 and gains nothing; otherwise it gains Strength, Intelligent or Speed, or
        /// (1 - HP/MaxHP) * 5000 for defence buffs, so 600 of 1000 HP adds 2000. Ties at the top
        /// are broken at random.
        /// </summary>
        protected int GetBestAttributeBuffSkillTarget(List<int> targets)
        {
            int[] points = new int[targets.Count];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = 0;
            }

            foreach (Buff b in buffList)
            {
                for (int j = 0; j < targets.Count; j++)
                {
                    Character c = battleManager.GetCharacter(targets[j]);

                    bool isFreeBuff = false;

                    if (c.HasBuff(b.buffType))
                    {
                        isFreeBuff = true;
                        points[j] = 0;
                    }

                    if (!isFreeBuff)
                    {
                        if (b.attributeFieldType == AttributeFieldType.PhysicalAttack)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Strength];
                        }
                        else if (b.attributeFieldType == AttributeFieldType.PhysicalDefence)
                        {
                            points[j] += (int)(((fix64)1 - ((fix64)c.cAttribute.HP / (fix64)c.cAttribute.value[CharAttrType.MaxHP])) * (fix64)5000);
                        }
                        else if (b.attributeFieldType == AttributeFieldType.MagicAttack)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Intelligent];
                        }
                        else if (b.attributeFieldType == AttributeFieldType.MagicDefence)
                        {
                            points[j] += (int)(((fix64)1 - ((fix64)c.cAttribute.HP / (fix64)c.cAttribute.value[CharAttrType.MaxHP])) * (fix64)5000);
                        }
                        else if (b.attributeFieldType == AttributeFieldType.Speed)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Speed];
                        }
                    }
                }
            }

            List<KeyValuePair<int, int>> pl = new List<KeyValuePair<int, int>>();
            for (int k = 0; k < targets.Count; k++)
            {
                KeyValuePair<int, int> ff = new KeyValuePair<int, int>(targets[k], points[k]);
                pl.Add(ff);
            }

            for (int s = 0; s < pl.Count - 1; s++)
            {
                for (int t = s + 1; t < pl.Count; t++)
                {
                    KeyValuePair<int, int> kvp = pl[t];
                    if (kvp.Value > pl[s].Value)
                    {
                        KeyValuePair<int, int> tmp = pl[t];
                        pl[t] = pl[s];
                        pl[s] = tmp;
                    }

                }
            }

            // After the descending sort, leading entries with equal scores are kept; a negative
            // top score keeps none and returns -1.
            int maxPoint = 0;

            List<int> tmp2 = new List<int>();

            for (int i = 0; i < pl.Count; i++)
            {
                if (pl[i].Value < maxPoint)
                {
                    break;
                }
                tmp2.Add(pl[i].Key);
                maxPoint = pl[i].Value;
            }
            if (tmp2.Count == 0)
            {
                return -1;
            }
            int rd = battleManager.GetRandomG().nextInt(0, tmp2.Count);
            return tmp2[rd];
        }

        /// <summary>
        /// Uses the same scoring, but with Defence and Resistence for defence buffs and -100 for a
        /// target already holding the buff. Returns true when the highest score is at least 0, so a
        /// one-buff skill whose every target already has it returns false.
        /// </summary>
        public bool CheckBuffTarget(List<int> targets)
        {
            int[] points = new int[targets.Count];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = 0;
            }

            foreach (Buff b in buffList)
            {
                for (int j = 0; j < targets.Count; j++)
                {
                    Character c = battleManager.GetCharacter(targets[j]);

                    bool isFreeBuff = false;

                    if (c.HasBuff(b.buffType))
                    {
                        isFreeBuff = true;
                        points[j] = -100;
                    }

                    if (!isFreeBuff)
                    {
                        if (b.attributeFieldType == AttributeFieldType.PhysicalAttack)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Strength];
                        }
                        else if (b.attributeFieldType == AttributeFieldType.PhysicalDefence)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Defence];
                        }
                        else if (b.attributeFieldType == AttributeFieldType.MagicAttack)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Intelligent];
                        }
                        else if (b.attributeFieldType == AttributeFieldType.MagicDefence)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Resistence];
                        }
                        else if (b.attributeFieldType == AttributeFieldType.Speed)
                        {
                            points[j] += c.cAttribute.value[CharAttrType.Speed];
                        }
                    }
                }
            }

            List<KeyValuePair<int, int>> pl = new List<KeyValuePair<int, int>>();
            for (int k = 0; k < targets.Count; k++)
            {
                KeyValuePair<int, int> ff = new KeyValuePair<int, int>(k, points[k]);
                pl.Add(ff);
            }

            for (int s = 0; s < pl.Count - 1; s++)
            {
                for (int t = s + 1; t < pl.Count; t++)
                {
                    KeyValuePair<int, int> kvp = pl[t];
                    if (kvp.Value > pl[s].Value)
                    {
                        KeyValuePair<int, int> tmp = pl[t];
                        pl[t] = pl[s];
                        pl[s] = tmp;
                    }

                }
            }

            int maxPoint = 0;

            List<int> tmp2 = new List<int>();

            for (int i = 0; i < pl.Count; i++)
            {
                if (pl[i].Value < maxPoint)
                {
                    break;
                }
                tmp2.Add(pl[i].Key);
                maxPoint = pl[i].Value;
            }
            if (tmp2.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Highest MP wins, with the first kept on ties; if nobody has MP above 0, the first target
        /// is returned. Expects a non-empty list.
        /// </summary>
        protected int GetMaxMpTarget(List<int> targets)
        {
            int target = 0;
            int maxMp = 0;
            for (int i = 0; i < targets.Count; ++i)
            {
                Character cc = battleManager.GetCharacter(targets[i]);

                if (cc.cAttribute.MP > maxMp)
                {
                    maxMp = cc.cAttribute.MP;
                    target = i;
                }
            }
            return targets[target];
        }

        /// <summary>
        /// Uniform pick through the battle generator, whose draw is used directly as an index.
        /// </summary>
        protected int GetRandomTarget(List<int> targets)
        {
            int id = battleManager.GetRandomG().nextInt(0, targets.Count);
            return targets[id];
        }
        /// <summary>
        /// Lowest absolute HP wins, the first on ties; an empty list gives -1.
        /// </summary>
        protected int GetTargetByMinHpEnemy(Character c, List<int> targets)
        {
            int target = -1;
            if (targets.Count > 0)
            {
                int minHp = int.MaxValue;
                int minHpTemp = -1;
                for (int i = 0; i < targets.Count; i++)
                {
                    Character cc = battleManager.GetCharacter(targets[i]);
                    int hp = cc.cAttribute.HP;
                    if (hp < minHp)
                    {
                        minHp = hp;
                        minHpTemp = targets[i];
                    }

                }
                target = minHpTemp;
            }
            return target;
        }
        /// <summary>
        /// ai_tag 1 picks the best damage ratio, 2 the least HP ratio, 3 the best buff score and 4
        /// the most MP; 5, 50, 0 and any other value pick at random.
        /// </summary>
        protected int GetTargetByOrderAILogic(Character c, List<int> targets)
        {
            int target = -1;
            if (targets.Count > 0)
            {
                if (skillTable.ai_tag == 1)
                {
                    target = GetMaxSimulateDamageHpRatioTarget(c, targets);
                }
                else if (skillTable.ai_tag == 2)
                {
                    target = GetLeastHpRatioTarget(targets);
                }
                else if (skillTable.ai_tag == 3)
                {
                    target = GetBestAttributeBuffSkillTarget(targets);
                }
                else if (skillTable.ai_tag == 4)
                {
                    target = GetMaxMpTarget(targets);
                }
                else if (skillTable.ai_tag == 5)
                {
                    target = GetRandomTarget(targets);
                }
                else if (skillTable.ai_tag == 50)
                {
                    target = GetRandomTarget(targets);
                }
                else if (skillTable.ai_tag == 0)
                {
                    target = GetRandomTarget(targets);
                }
                else
                {
                    target = GetRandomTarget(targets);
                }
            }
            return target;
        }

        /// <summary>
        /// Enemy casters use only ai_tag 2 and 3; every other tag, 1 and 4 included, picks at
        /// random.
        /// </summary>
        protected int GetTargetByEnemyOrderAILogic(Character c, List<int> targets)
        {
            int target = -1;
            if (targets.Count > 0)
            {
                if (skillTable.ai_tag == 2)
                {
                    target = GetLeastHpRatioTarget(targets);
                }
                else if (skillTable.ai_tag == 3)
                {
                    target = GetBestAttributeBuffSkillTarget(targets);
                }
                else
                {
                    target = GetRandomTarget(targets);
                }
            }
            return target;
        }

        #endregion
    }
}
