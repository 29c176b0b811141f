/*
 * Collects what one order produced: the acting character, the skill, costMP and mp, buff changes
 * before and after the action, and per-time hit results, which GetCRListByPos filters.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// Everything one order did, in the form the scene plays it back.
	/// </summary>
	public class ActionResult
	{
		public int characterID;
		public List<OneTimeResult> oneTimeResultList = new List<OneTimeResult>();
		public Skill skill;
		public int costMP;
		public int mp;
		public OrderType orderType;
		public Order order;
		public List<BuffChangeAfterAction> buffChangeList = new List<BuffChangeAfterAction>();
		public List<BuffChangeAfterAction> buffChangeListBeforeAction = new List<BuffChangeAfterAction>();
		public List<DoBuffResult> buffResultAfterAction = new List<DoBuffResult>();
		public List<DoBuffResult> buffResultAfterHitList = new List<DoBuffResult>();
		public List<int> guardOrGuardedThisAction = new List<int>();
		public bool[] recoveredMpThisAction = new bool[12];
		public DoBuffResult SecondAttack;

		public List<CharacterResult> GetCRListByPos(int pos, int from, int to)
		{
			List<CharacterResult> list = new List<CharacterResult>();
			foreach (OneTimeResult otr in oneTimeResultList)
			{
				// The time window is inclusive at both ends, so from 2 to 3 keeps times 2 and 3;
				// receivers are matched to pos by receiverID.
				if (otr.time < from || otr.time > to)
				{
					continue;
				}
				foreach (CharacterResult cr in otr.chResultList)
				{
					if (cr.receiverID == pos)
					{
						list.Add(cr);
					}
				}
			}
			return list;
		}
	}
}
