using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// Runs the battle turn by turn. Each turn: turn-start effects (MP and HP recovery, buffs that
	/// act every turn), then every living character acts once in order of speed (ties: lower
	/// position first) with the order given for it or the one its AI chooses, then buffs count
	/// down. winTeam is the side left standing (0 attackers, 1 defenders), or -1 while both stand.
	/// </summary>
	public class GPlayer
	{
		public int winTeam = -1;
		public List<Turn> turnList = new List<Turn>();

		private BattleManager m_BattleManager;
		private Turn m_CurrentTurn;
		private Dictionary<int, Order> m_GivenOrders = new Dictionary<int, Order>();

		public GPlayer(BattleManager bm)
		{
			m_BattleManager = bm;
		}

		public Turn GetCurrentTurn()
		{
			return m_CurrentTurn;
		}

		/// <summary>
		/// The order the character at o.characterID carries out in the next turn instead of its AI's.
		/// </summary>
		public void GiveOrder(Order o)
		{
			m_GivenOrders[o.characterID] = o;
		}

		/// <summary>
		/// Plays turns until one side is gone or maxTurns have passed; then the defenders win.
		/// </summary>
		public void Run(int maxTurns)
		{
			while (winTeam == -1 && turnList.Count < maxTurns)
			{
				NextTurn();
			}
			if (winTeam == -1)
			{
				winTeam = 1;
			}
		}

		public Turn NextTurn()
		{
			Turn turn = new Turn(turnList.Count + 1);
			turnList.Add(turn);
			m_CurrentTurn = turn;
			List<Character> all = m_BattleManager.GetCharacterList();
			if (turn.turnID == 1)
			{
				StartBattle(turn);
			}
			foreach (Character c in all.ToArray())
			{
				if (c.IsDead)
				{
					continue;
				}
				c.movedThisTurn = false;
				c.DoRecoveryMP();
				c.DoRecoveryHP(turn);
				foreach (Buff b in GetBuffsInEffect(c))
				{
					b.DoBeforeTurn(null, null, turn);
				}
			}
			CheckWinner();
			List<Character> order = GetActionOrder();
			for (int i = 0; i < order.Count && winTeam == -1; i++)
			{
				Character c = order[i];
				if (c.IsDead)
				{
					continue;
				}
				Order o = GetOrder(c);
				if (o != null)
				{
					o.IsFirstOrder = i == 0;
					o.IsLastOrder = i == order.Count - 1;
					o.lastOrderCharID = i > 0 ? order[i - 1].PosID : -1;
					DoOrder(turn, o);
				}
				c.movedThisTurn = true;
				foreach (int pos in m_BattleManager.TakeExtraMoves())
				{
					Character extra = m_BattleManager.GetCharacter(pos);
					if (!extra.IsDead && winTeam == -1)
					{
						Order eo = GetOrder(extra);
						if (eo != null)
						{
							DoOrder(turn, eo);
						}
					}
				}
			}
			m_GivenOrders.Clear();
			EndTurn(turn);
			CheckWinner();
			return turn;
		}

		private void StartBattle(Turn turn)
		{
			foreach (Character c in m_BattleManager.GetCharacterList().ToArray())
			{
				if (c.IsDead)
				{
					continue;
				}
				c.cAttribute.MP = c.cAttribute.value[CharAttrType.EnergyOnStart];
				foreach (Buff b in GetBuffsInEffect(c))
				{
					if (b.isPermernent)
					{
						b.DoWhenCreated(null, null, turn);
					}
				}
				c.passiveSkillInited = true;
			}
		}

		private static List<Buff> GetBuffsInEffect(Character c)
		{
			List<Buff> list = new List<Buff>();
			foreach (List<Buff> buffs in c.buffDicList.Values)
			{
				list.AddRange(c.GetBuffListInEffect(buffs));
			}
			return list;
		}

		private List<Character> GetActionOrder()
		{
			List<Character> list = new List<Character>();
			foreach (Character c in m_BattleManager.GetCharacterList())
			{
				if (!c.IsDead)
				{
					list.Add(c);
				}
			}
			list.Sort((a, b) =>
			{
				int bySpeed = b.cAttribute.value[CharAttrType.Speed].CompareTo(a.cAttribute.value[CharAttrType.Speed]);
				return bySpeed != 0 ? bySpeed : a.PosID.CompareTo(b.PosID);
			});
			return list;
		}

		/// <summary>
		/// The given order, or the AI's. A character that cannot act gets none; a confused one hits
		/// a random other character with its normal attack; a taunted one attacks the taunter.
		/// </summary>
		private Order GetOrder(Character c)
		{
			BuffType block = c.ReCalcuateIsOrderable();
			if (Buff.IsNoActionBuffButIsNotChaosNotTaunt(block))
			{
				return null;
			}
			if (block == BuffType.Chaos || block == BuffType.Taunt)
			{
				Order forced = new Order();
				forced.characterID = c.PosID;
				Skill normal = c.GetSkillBySlot(0, c.isMirroring);
				if (block == BuffType.Chaos)
				{
					forced.targets = normal.GetTargetsWhenInChaos(c.PosID);
				}
				else
				{
					Character taunter = c.GetBuff(BuffType.Taunt).buffCreator;
					forced.targets = taunter.IsDead ? normal.GetTargets(c.PosID) : new List<int> { taunter.PosID };
				}
				return forced.targets == null ? null : forced;
			}
			Order given;
			if (m_GivenOrders.TryGetValue(c.PosID, out given))
			{
				Skill s = c.GetSkillBySlot(given.skillSlotID, c.isMirroring);
				if (s != null && (given.skillSlotID == 0 || s.CanBeReleasedByCharacter(c)))
				{
					if (given.targets == null)
					{
						given.targets = s.GetTargets(c.PosID);
					}
					return given.targets == null ? null : given;
				}
			}
			return c.orderAI.CreateOrder(c, m_BattleManager);
		}

		/// <summary>
		/// Carries out one order with its skill (an Athena order's damage lands after it is worked out),
		/// lets the actor's buffs act after it and records its ActionResult, then its child orders.
		/// </summary>
		public ActionResult DoOrder(Turn turn, Order o)
		{
			Character c = m_BattleManager.GetCharacter(o.characterID);
			Skill skill = c.GetSkillBySlot(o.skillSlotID, c.isMirroring);
			ActionResult ar = new ActionResult();
			ar.order = o;
			ar.orderType = o.orderType;
			o.ar = ar;
			m_CurrentTurn = turn;
			turn.currentOrder = o;
			List<Character> targets = new List<Character>();
			foreach (int pos in o.targets)
			{
				targets.Add(m_BattleManager.GetCharacter(pos));
			}
			int times = skill.skillTable.times_1 > 0 ? skill.skillTable.times_1 : 1;
			skill.ReleaseSkill(turn, o, ar, c, targets, times);
			if (o.orderType == OrderType.Athena)
			{
				skill.ReleaseSkillDoDamage(c, o, turn);
			}
			if (!c.IsDead)
			{
				foreach (Buff b in GetBuffsInEffect(c))
				{
					b.DoAfterAction(ar, turn);
				}
			}
			turn.actionResultList.Add(ar);
			CheckWinner();
			foreach (Order child in o.childOrders.ToArray())
			{
				bool targetGone = child.orderType == OrderType.Athena && m_BattleManager.GetCharacter(child.targets[0]).IsDead;
				if (winTeam == -1 && !m_BattleManager.GetCharacter(child.characterID).IsDead && !targetGone)
				{
					DoOrder(turn, child);
				}
			}
			return ar;
		}

		/// <summary>
		/// Buffs that are not passives lose a turn, except on the turn their owner gave them to
		/// itself; those at 0 are removed.
		/// </summary>
		public void EndTurn(Turn turn)
		{
			foreach (Character c in m_BattleManager.GetCharacterList())
			{
				if (c.cType == CharacterType.None)
				{
					continue;
				}
				foreach (List<Buff> buffs in new List<List<Buff>>(c.buffDicList.Values))
				{
					foreach (Buff b in buffs.ToArray())
					{
						if (b.isPermernent)
						{
							continue;
						}
						if (b.selfBuffJustAdded)
						{
							b.selfBuffJustAdded = false;
							continue;
						}
						b.duration--;
						if (b.duration <= 0)
						{
							c.RemoveBuff(b, null, null, turn);
						}
					}
				}
			}
		}

		private void CheckWinner()
		{
			if (winTeam != -1)
			{
				return;
			}
			if (m_BattleManager.IsSideAllDead(1))
			{
				winTeam = 0;
			}
			else if (m_BattleManager.IsSideAllDead(0))
			{
				winTeam = 1;
			}
		}
	}
}
