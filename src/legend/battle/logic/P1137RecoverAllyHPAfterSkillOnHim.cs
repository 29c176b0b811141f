/*
 * After its owner casts a skill on an ally, heals that ally, if alive, by the passive's amount of
 * its max HP.
 */
namespace legend.battle.logic
{
	public class P1137RecoverAllyHPAfterSkillOnHim : Buff
	{
		public override void DoMagicOnAllies(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (whoIsAttacked.IsDead)
			{
				return;
			}
			int hp = buffReceiver.Heal(whoIsAttacked, PassiveHelper.Amount(whoIsAttacked.cAttribute.value[CharAttrType.MaxHP], this), ar, cr, turn);
			PassiveHelper.Show(this, whoIsAttacked, hp, "+", cr, ar, turn);
		}
	}
}
