using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// What several passives do alike: raise a stat by their percent and range, change an attack's
	/// numbers by a percent, mark other characters, hit back, hand out a status.
	/// </summary>
	public static class PassiveRules
	{
		public static void Raise(Buff b, CharacterAttribute ca, CharAttrType attr, int times)
		{
			ca.value[attr] += times * (MathHelper.Percentage(ca.baseValue[attr], b.buffPercentValue) + b.buffRangeValue);
			if (ca.value[attr] < 0)
			{
				ca.value[attr] = 0;
			}
		}

		public static fix64 Percent(fix64 v, int percent)
		{
			return v * (fix64)percent / (fix64)100;
		}

		public static void AddDamage(CharacterAttribute attacker, int percent)
		{
			attacker.aaData.damage += Percent(attacker.aaData.damageBase, percent);
		}

		/// <summary>
		/// After a change of b's stat stacks: the receiver's stats again, and the passive shown.
		/// </summary>
		public static void Grow(Buff b, CharacterResult cr, ActionResult ar, Turn turn)
		{
			b.buffReceiver.DoAttributeChangeByBuff();
			b.CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}

		/// <summary>
		/// Lets b act on c's stats too; a higher MaxHP raises HP as much.
		/// </summary>
		public static void Mark(Buff b, Character c)
		{
			if (c == null || c.IsDead)
			{
				return;
			}
			b.CreateBuffSignDataOn(c);
			int maxHP = c.cAttribute.value[CharAttrType.MaxHP];
			c.DoAttributeChangeByBuff();
			if (c.cAttribute.value[CharAttrType.MaxHP] > maxHP)
			{
				c.cAttribute.HP += c.cAttribute.value[CharAttrType.MaxHP] - maxHP;
			}
		}

		/// <summary>
		/// A killer passive: more damage on a target whose character group is the row's y.
		/// </summary>
		public static void Slay(Buff b, CharacterAttribute attacker, CharacterAttribute target)
		{
			Character c = b.battleManager.GetCharacter(target.posID);
			if (CharacterReader.GetInstance().GetTable((int)c.cType).group == b.y)
			{
				AddDamage(attacker, b.buffPercentValue);
			}
		}

		/// <summary>
		/// Removes c's buffs that which picks, passives aside; gives how many went.
		/// </summary>
		public static int Clear(Character c, System.Predicate<Buff> which, ActionResult ar, Turn turn)
		{
			int count = 0;
			foreach (List<Buff> buffs in new List<List<Buff>>(c.buffDicList.Values))
			{
				foreach (Buff b in buffs.ToArray())
				{
					if (!b.isPermernent && which(b))
					{
						c.RemoveBuff(b, ar, null, turn);
						count++;
					}
				}
			}
			return count;
		}

		public static List<Character> Living(BattleManager bm, Character of, bool allies)
		{
			List<Character> list = new List<Character>();
			foreach (Character c in bm.GetCharacterList())
			{
				if (!c.IsDead && c.IsSameTeam(of) == allies)
				{
					list.Add(c);
				}
			}
			return list;
		}

		/// <summary>
		/// The damage that the character at pos took in this action (HP lost only, or all).
		/// </summary>
		public static int Taken(ActionResult ar, int pos, bool hpOnly)
		{
			int sum = 0;
			foreach (OneTimeResult otr in ar.oneTimeResultList)
			{
				foreach (CharacterResult cr in otr.chResultList)
				{
					if (cr.receiverID == pos)
					{
						sum += hpOnly ? cr.hpDamaged : cr.damage;
					}
				}
			}
			return sum;
		}

		/// <summary>
		/// from's normal attack on to, dealt as b's doing, unless from cannot move.
		/// </summary>
		public static void HitBack(Buff b, Character from, Character to, ActionResult ar, Turn turn)
		{
			if (from.IsDead || to.IsDead || from.HasCanNotMoveBuff())
			{
				return;
			}
			CharacterResult hit = new CharacterResult();
			hit.receiverID = to.PosID;
			int damage = from.Attack(to, from.GetSkillBySlot(0, from.isMirroring).skillTable, null, ar, hit, true, 0, false);
			if (!hit.miss)
			{
				Strike(b, from, to, damage, hit, ar, turn);
			}
		}

		public static void Strike(Buff b, Character from, Character to, int damage, CharacterResult cr, ActionResult ar, Turn turn)
		{
			damage = from.BuffAttack(to, damage, ar, turn, AttributeType.Buff);
			DoBuffResult dr = b.CreateDoBuffResult(from, to, damage, cr, true);
			dr.buff.buffTipApp = "-" + damage;
			dr.isDead = to.IsDead;
			ar.buffResultAfterHitList.Add(dr);
		}
	}
}
