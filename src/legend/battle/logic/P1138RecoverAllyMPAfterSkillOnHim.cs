/*
 * After its owner casts a skill on an ally, the ally, if alive, recovers the passive's amount of
 * its max MP.
 */
namespace legend.battle.logic
{
	public class P1138RecoverAllyMPAfterSkillOnHim : Buff
	{
		public override void DoMagicOnAllies(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (whoIsAttacked.IsDead)
			{
				return;
			}
			int mp = whoIsAttacked.RecoverMP(PassiveHelper.Amount(whoIsAttacked.cAttribute.value[CharAttrType.MaxMP], this));
			PassiveHelper.Show(this, whoIsAttacked, mp, "+", cr, ar, turn);
		}
	}
}
