/*
 * Outcome of applying a buff: the buff, its kind of result, the hit, a death flag and a value.
 */
namespace legend.battle.logic
{
	public class DoBuffResult
	{
		public Buff buff;
		public BuffResultType buffResultType;
		public CharacterResult cr;
		public bool isDead;
		public bool isImmediatelyDamage;
		public int resultValue;
	}
}
