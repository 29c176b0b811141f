/*
 * Holds what one hit did to one receiver: damage, miss and critical flags, death, remaining HP and
 * MP, guard and shield outcomes, and debug detail.
 */
namespace legend.battle.logic
{
	public class CharacterResult
	{
		public int whichTime;
		public int receiverID;
		public SkillID skillType;
		public int damage;
		public TargetAniType aniType;
		public bool miss;
		public bool isCriticalHit;
		public bool isDead;
		public int hp;
		public int mp;
		public int attribute;
		/// <summary>
		/// Starts at -1 rather than 0.
		/// </summary>
		public int guardPos = -1;
		public bool isGuarded;
		public bool hitBigShield;
		public int hitBigShieldDamage;
		public bool breakBigShield;
		public bool breakHolyShield;
		public int hpDamaged;
		public bool debuffHit;
		/// <summary>
		/// Created along with every result, so it is not null unless something reassigns it.
		/// </summary>
		public CharacterResultDebugInfo debugInfo = new CharacterResultDebugInfo();
	}
}
