using System.Collections.Generic;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// The base of every buff and passive. Without an override, a buff acts as its type row in the
	/// buff type table says: the attribute it changes (attr, raised or lowered by buff_effect), and
	/// when it acts (trigger): at once when created, or at each turn start (damage or healing over
	/// time on HP, or MP). A type row's overlay says whether copies stack. Protect and dark shields
	/// hold buffRangeValue points.
	/// </summary>
	public class Buff
	{
		public BuffType buffType;
		public int buffID;
		public int skillID;
		public BuffCondition buffCondition;
		public int buffRangeValue;
		public int buffPercentValue;
		public int x_value;
		public int y;
		public int rate;
		public int turns;
		public int duration;
		public int maxDuration;
		public short effectType;
		public short buffEffect;
		public string buffTip = string.Empty;
		public string buffTipApp = string.Empty;
		public string buffTipGen = string.Empty;
		public string buffTipRemove = string.Empty;
		public BuffTarget buffTarget;
		public BuffTriggerType triggerType;
		public bool isAttributeBuff;
		public AttributeFieldType attributeFieldType;
		public bool isPermernent;
		public bool isBattleEndsRemove;
		public bool inEffect = true;
		public bool alreadyTriggered;
		public bool selfBuffJustAdded;
		public bool isReflected;
		public BuffTimeType presentTimeType;
		public bool presentAddBuffWhenTurnStart;
		public bool presentHitWhenTurnStart;
		public bool presentRecoveryWhenTurnStart;
		public bool presentRecoveryWhenTurnEnd;
		public BuffGeneratorType buffGeneratorType;
		public int receiverHP;
		public int receiverShieldPoint;
		public int resultValue;
		public int beatenDamages;
		public int buffSequenceID;
		public BattleManager battleManager;
		public Character buffCreator;
		public Character buffReceiver;
		public Character buffThirdTarget;
		public Character skillTarget;
		public Character whoIsAttacking;
		public Character whoIsAttacked;
		public ActionResult doAR;
		public AttributeType buffAttackAttributeType = AttributeType.Buff;

		public static bool IsNoActionBuffButIsNotChaosNotTaunt(BuffType bType)
		{
			return bType == BuffType.Dizzy || bType == BuffType.Stone || bType == BuffType.Freeze || bType == BuffType.Sleep || bType == BuffType.SleepNightmare;
		}

		protected TXTbuff_type GetTypeTable()
		{
			return BuffTypeReader.GetInstance().GetTable((int)buffType);
		}

		public bool isDebuff()
		{
			return effectType == 2;
		}

		public bool isAbnormalBuff()
		{
			return effectType == 3;
		}

		public bool IsPassiveSkill()
		{
			return buffGeneratorType == BuffGeneratorType.PassiveSkillGenerate;
		}

		public bool IsBuffTypeOverlay()
		{
			TXTbuff_type table = GetTypeTable();
			return table != null && table.overlay == (int)OverlayType.True;
		}

		/// <summary>
		/// Of two copies of a type that does not stack, the one with the larger value acts.
		/// </summary>
		public int GetBuffTableCompareValue()
		{
			return buffRangeValue + buffPercentValue;
		}

		protected int GetSign()
		{
			return buffEffect == (short)BuffEffect.Minus ? -1 : 1;
		}

		public virtual void SetTriggerType()
		{
			TXTbuff_type table = GetTypeTable();
			if (table == null)
			{
				return;
			}
			triggerType = (BuffTriggerType)table.trigger;
			isAttributeBuff = table.attr > 0 && triggerType == BuffTriggerType.NoTrigger;
			switch ((CharAttrType)table.attr)
			{
				case CharAttrType.Strength:
					attributeFieldType = AttributeFieldType.PhysicalAttack;
					break;
				case CharAttrType.Defence:
					attributeFieldType = AttributeFieldType.PhysicalDefence;
					break;
				case CharAttrType.Intelligent:
					attributeFieldType = AttributeFieldType.MagicAttack;
					break;
				case CharAttrType.Resistence:
					attributeFieldType = AttributeFieldType.MagicDefence;
					break;
				case CharAttrType.Speed:
					attributeFieldType = AttributeFieldType.Speed;
					break;
			}
		}

		/// <summary>
		/// Adds or takes buffPercentValue percent of the base value plus buffRangeValue; a stat
		/// never goes below 0.
		/// </summary>
		public virtual void DoAttribute()
		{
			TXTbuff_type table = GetTypeTable();
			if (table == null || table.attr <= 0)
			{
				return;
			}
			CharAttrType attr = (CharAttrType)table.attr;
			CharacterAttribute ca = buffReceiver.cAttribute;
			ca.value[attr] += GetSign() * (MathHelper.Percentage(ca.baseValue[attr], buffPercentValue) + buffRangeValue);
			if (ca.value[attr] < 0)
			{
				ca.value[attr] = 0;
			}
		}

		/// <summary>
		/// Applies the type's HP or MP change once: a percentage of the receiver's maximum plus
		/// buffRangeValue. Damage goes through shields; the result is shown after the hit or at
		/// turn start.
		/// </summary>
		protected void DoValueChange(CharacterResult cr, ActionResult ar, Turn turn)
		{
			TXTbuff_type table = GetTypeTable();
			if (table == null || buffReceiver.IsDead)
			{
				return;
			}
			CharAttrType attr = (CharAttrType)table.attr;
			if (attr != CharAttrType.MaxHP && attr != CharAttrType.MaxMP)
			{
				return;
			}
			int amount = MathHelper.Percentage(buffReceiver.cAttribute.value[attr], buffPercentValue) + buffRangeValue;
			if (attr == CharAttrType.MaxMP)
			{
				resultValue = GetSign() < 0 ? buffReceiver.ConsumeMP(amount) : buffReceiver.RecoverMP(amount);
				SendValueResult(buffReceiver, resultValue, GetSign() < 0, cr, ar, turn);
			}
			else if (GetSign() < 0)
			{
				HurtReceiver(amount, cr, ar, turn);
			}
			else
			{
				HealReceiver(amount, cr, ar, turn);
			}
		}

		protected void HurtReceiver(int amount, CharacterResult cr, ActionResult ar, Turn turn)
		{
			resultValue = buffCreator.BuffAttack(buffReceiver, amount, ar, cr, turn, AttributeType.Buff, buffType);
			SendValueResult(buffReceiver, resultValue, true, cr, ar, turn);
		}

		protected void HealReceiver(int amount, CharacterResult cr, ActionResult ar, Turn turn)
		{
			resultValue = buffCreator.Heal(buffReceiver, amount, ar, cr, turn);
			SendValueResult(buffReceiver, resultValue, false, cr, ar, turn);
		}

		/// <summary>
		/// Shows an HP or MP change on c: after the hit when there is an action, else at turn start.
		/// </summary>
		protected void SendValueResult(Character c, int amount, bool minus, CharacterResult cr, ActionResult ar, Turn turn)
		{
			DoBuffResult dr = CreateDoBuffResult(buffCreator, c, amount, cr, true);
			dr.buff.buffTipApp = (minus ? "-" : "+") + amount;
			if (ar != null)
			{
				ar.buffResultAfterHitList.Add(dr);
			}
			else if (turn != null)
			{
				dr.buff.presentHitWhenTurnStart = true;
				turn.AddBuffResultAtStart(dr);
			}
		}

		/// <summary>
		/// Removes up to max of the receiver's buffs that match and are not passives; returns how many.
		/// </summary>
		protected int RemoveReceiverBuffs(System.Predicate<Buff> match, int max, CharacterResult cr, ActionResult ar, Turn turn)
		{
			int removed = 0;
			foreach (List<Buff> list in new List<List<Buff>>(buffReceiver.buffDicList.Values))
			{
				foreach (Buff b in list.ToArray())
				{
					if (removed < max && !b.isPermernent && match(b))
					{
						buffReceiver.RemoveBuff(b, ar, cr, turn);
						removed++;
					}
				}
			}
			return removed;
		}

		public virtual void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			B116DarkShield dark = this as B116DarkShield;
			if (dark != null)
			{
				dark.shieldHP = buffRangeValue;
				receiverShieldPoint = buffRangeValue;
			}
			if (triggerType == BuffTriggerType.Instant)
			{
				DoValueChange(cr, ar, turn);
			}
		}

		public virtual void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (triggerType == BuffTriggerType.EveryTurn)
			{
				DoValueChange(cr, ar, turn);
			}
		}

		public virtual void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		/// <summary>
		/// Called on the actor's buffs once its order has been carried out.
		/// </summary>
		public virtual void DoAfterAction(ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenBeHitNoMatterMissOrNot(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenKillSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenAlliesBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenAlliesBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenAnyOneElseBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenDodge(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoMagicOnAllies(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoWhenAbnormalsGone(CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
		}

		public virtual void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
		}

		public virtual void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
		}

		public virtual void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
		}

		public virtual void DoBeforeHealAsHealer(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoBeforeHealAsReceiver(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoAfterHealAsHealer(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoAfterHealAsReceiver(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
		}

		public virtual void DoBuffSignDataDamageMultiplierAsAttacker(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, CharacterResult cr, ref int stimulatedFlag)
		{
		}

		public virtual void DoBuffSignDataDamageAttributeBuffAsAttacker(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, CharacterResult cr)
		{
		}

		public virtual void DoBuffSignDataDamageAttributeBuffAsDefender(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, Turn turn, fix64 sum)
		{
		}

		public virtual void DoBuffSignDataHealAsHealingReceiver(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
		}

		public virtual fix64 GetStimulatedBuffSignData(Turn turn)
		{
			return 0;
		}

		/// <summary>
		/// Marks c with this buff, keyed by the creator's position, so that c's own calculations
		/// find it.
		/// </summary>
		public void CreateBuffSignDataOn(Character c)
		{
			Dictionary<BuffType, Dictionary<int, BuffSignData>> hash = c.cAttribute.buffSignDataHash;
			if (!hash.ContainsKey(buffType))
			{
				hash.Add(buffType, new Dictionary<int, BuffSignData>());
			}
			BuffSignData bsd = new BuffSignData();
			bsd.sourceBuff = this;
			hash[buffType][buffCreator.PosID] = bsd;
		}

		/// <summary>
		/// Whether a skill's buff lands on c2 after the hit described by cr; a rate roll is drawn
		/// only for the Rate condition.
		/// </summary>
		public bool MeetsBuffCreateCondition(g.utils.GRandom random, Character c1, Character c2, int attribute, CharacterResult cr)
		{
			switch (buffCondition)
			{
				case BuffCondition.Hit:
					return cr == null || !cr.miss;
				case BuffCondition.CriticalHit:
					return cr != null && cr.isCriticalHit;
				case BuffCondition.Rate:
					return (cr == null || !cr.miss) && random.nextInt(0, 100) < rate;
				case BuffCondition.TargetKilled:
					return c2.IsDead;
				default:
					return true;
			}
		}

		public void CopyBuffDataFrom(Buff b)
		{
			buffType = b.buffType;
			buffID = b.buffID;
			skillID = b.skillID;
			buffCondition = b.buffCondition;
			buffRangeValue = b.buffRangeValue;
			buffPercentValue = b.buffPercentValue;
			x_value = b.x_value;
			y = b.y;
			rate = b.rate;
			turns = b.turns;
			duration = b.duration;
			maxDuration = b.maxDuration;
			effectType = b.effectType;
			buffEffect = b.buffEffect;
			buffTip = b.buffTip;
			buffTipApp = b.buffTipApp;
			buffTipGen = b.buffTipGen;
			buffTipRemove = b.buffTipRemove;
			buffTarget = b.buffTarget;
			isPermernent = b.isPermernent;
			isBattleEndsRemove = b.isBattleEndsRemove;
			buffGeneratorType = b.buffGeneratorType;
			receiverShieldPoint = b.receiverShieldPoint;
			battleManager = b.battleManager;
			buffCreator = b.buffCreator;
			buffReceiver = b.buffReceiver;
			buffThirdTarget = b.buffThirdTarget;
			skillTarget = b.skillTarget;
			presentTimeType = b.presentTimeType;
		}

		/// <summary>
		/// A record for the display: a copy of this buff with creator and receiver set.
		/// </summary>
		public DoBuffResult CreateDoBuffResult(Character c1, Character c2, int value, CharacterResult cr, bool copyTip = false)
		{
			DoBuffResult dr = new DoBuffResult();
			dr.buff = BuffFactory.GetInstance().CreateBuff(buffType);
			dr.buff.CopyBuffDataFrom(this);
			dr.buff.buffCreator = c1;
			dr.buff.buffReceiver = c2;
			dr.buff.resultValue = value;
			if (!copyTip)
			{
				dr.buff.buffTipApp = buffTip;
			}
			dr.cr = cr;
			dr.resultValue = value;
			dr.isDead = c2 != null && c2.IsDead;
			return dr;
		}

		/// <summary>
		/// Shows that this buff acted: after the hit when there is an action, else at turn start.
		/// </summary>
		public void CreateAndSendSimpleDoBuffResult(ActionResult ar, Turn turn, CharacterResult cr)
		{
			DoBuffResult dr = CreateDoBuffResult(buffCreator, buffReceiver, resultValue, cr);
			if (ar != null)
			{
				ar.buffResultAfterHitList.Add(dr);
			}
			else if (turn != null)
			{
				dr.buff.presentAddBuffWhenTurnStart = true;
				turn.AddBuffResultAtStart(dr);
			}
		}

		/// <summary>
		/// The buff a passive hands out when it fires, with the passive's values: the protect shield
		/// of MagicShield, the delayed death of the ally revive; otherwise a copy of itself.
		/// </summary>
		public Buff CreatePassiveGeneratedBuff(int index)
		{
			BuffType generated = buffType;
			if (buffType == BuffType.MagicShield)
			{
				generated = BuffType.ProtectShield;
			}
			else if (buffType == BuffType.HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead)
			{
				generated = BuffType.CurseDead;
			}
			Buff b = BuffFactory.GetInstance().CreateBuff(generated);
			b.CopyBuffDataFrom(this);
			b.buffType = generated;
			b.buffTarget = BuffTarget.SelectedTarget;
			b.buffGeneratorType = BuffGeneratorType.PassiveSkillGenerate;
			b.isPermernent = false;
			b.duration = index;
			b.SetTriggerType();
			return b;
		}
	}
}
