namespace legend.battle.logic
{
	/// <summary>
	/// What the passives P1101-P1211 share: handing out a buff with the passive's values, the living
	/// characters of a side, and changes to an attack while it is worked out.
	/// </summary>
	public static class PassiveHelper
	{
		/// <summary>
		/// Gives receiver a buff of type with range points and the passive's other values; with no
		/// turns it lasts until removed.
		/// </summary>
		public static void Give(Buff p, BuffType type, Character receiver, int range, CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (receiver == null || receiver.IsDead)
			{
				return;
			}
			Buff b = BuffFactory.GetInstance().CreateBuff(type);
			b.buffID = p.buffID;
			b.skillID = p.skillID;
			b.buffRangeValue = range;
			b.buffPercentValue = p.buffPercentValue;
			b.turns = p.turns;
			b.duration = p.turns;
			b.isPermernent = p.turns <= 0;
			b.buffTarget = BuffTarget.SelectedTarget;
			b.buffGeneratorType = BuffGeneratorType.PassiveSkillGenerate;
			b.buffTip = p.buffTip;
			b.SetTriggerType();
			if (ar == null && turn == null)
			{
				turn = p.battleManager.GPlayer.GetCurrentTurn();
			}
			BuffFactory.GetInstance().AddBuffTo(p.buffReceiver, receiver, b, cr, ar, turn, ar != null ? BuffTimeType.AfterAction : BuffTimeType.WhenTurnStart);
		}

		/// <summary>
		/// Shows value (with its sign) on receiver: after the hit when there is an action, else at turn start.
		/// </summary>
		public static void Show(Buff p, Character receiver, int value, string sign, CharacterResult cr, ActionResult ar, Turn turn)
		{
			DoBuffResult dr = p.CreateDoBuffResult(p.buffReceiver, receiver, value, cr, true);
			dr.buff.buffTipApp = sign + value;
			if (ar != null)
			{
				ar.buffResultAfterHitList.Add(dr);
			}
			else if (turn != null)
			{
				dr.buff.presentHitWhenTurnStart = sign == "-";
				dr.buff.presentRecoveryWhenTurnStart = sign != "-";
				turn.AddBuffResultAtStart(dr);
			}
		}

		/// <summary>
		/// Marks the passive on each living ally (or enemy) of its owner that matches, and recalculates
		/// their attributes.
		/// </summary>
		public static void Mark(Buff p, bool allies, System.Predicate<Character> match)
		{
			foreach (Character c in PassiveRules.Living(p.battleManager, p.buffReceiver, allies))
			{
				if (match(c))
				{
					p.CreateBuffSignDataOn(c);
					c.DoAttributeChangeByBuff();
				}
			}
		}

		public static void AttackUp(CharacterAttribute attacker, int percent)
		{
			attacker.aaData.attack += attacker.aaData.attack * (fix64)percent / (fix64)100;
			attacker.aaData.inte += attacker.aaData.inte * (fix64)percent / (fix64)100;
		}

		public static bool RateBelow(int current, int max, int percent)
		{
			return (fix64)current / (fix64)max < (fix64)percent / (fix64)100;
		}

		public static int Amount(int max, Buff p)
		{
			return MathHelper.Percentage(max, p.buffPercentValue) + p.buffRangeValue;
		}

		public static bool IsSingleTarget(ActionResult ar)
		{
			return ar != null && ar.skill != null && ar.skill.skillTable.tag_attack == 1;
		}
	}
}
