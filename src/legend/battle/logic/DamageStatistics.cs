/*
 * Running totals of damage dealt and taken, split into physical and magical, plus healing, damage
 * done to allies while in chaos, and shield damage.
 */
namespace legend.battle.logic
{
	public class DamageStatistics
	{
		public int damgeOutput;
		public int damgePhysicalOutput;
		public int damageMagicalOutput;
		public int chaosDamageOnAllies;
		public int healOutput;
		public int beDamaged;
		public int beDamagedPhysical;
		public int beDamagedMagical;
		public int shieldDamaged;
	}
}
