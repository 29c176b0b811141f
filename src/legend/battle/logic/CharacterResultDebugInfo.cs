/*
 * Stores each intermediate value of the hit and critical rolls, the element and skill modifiers,
 * and the final damage or heal, together with the buffs on both sides.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// How one hit's numbers came about, for the battle test screens.
	/// </summary>
	public class CharacterResultDebugInfo
	{
		public int damageType;
		public int Penetrate;
		public int Attack;
		public int Defence;
		public int PeneratedDefence;
		public int hitChance;
		public int hitChanceRnd;
		public bool isHit;
		public int baseDamage;
		public int criticalRnd;
		public int criticalRate;
		public bool isCritical;
		public int criticalDamage;
		public int skillDamage;
		public int elementRestrict;
		public int elementBoost;
		public int smlaReduce;
		public int damage;
		public int heal;
		/// <summary>
		/// Both buff lists start empty, so callers can add to them without a null check.
		/// </summary>
		public List<BuffDebugInfo> attackerBuffList = new List<BuffDebugInfo>();
		public List<BuffDebugInfo> defenderBuffList = new List<BuffDebugInfo>();
	}
}
