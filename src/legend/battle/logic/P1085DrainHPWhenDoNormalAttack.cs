namespace legend.battle.logic
{
	/// <summary>
	/// Its normal attack heals it by buffPercentValue percent of the damage.
	/// </summary>
	public class P1085DrainHPWhenDoNormalAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (ar.skill.slotID == 0)
			{
				resultValue = buffReceiver.Heal(buffReceiver, MathHelper.Percentage(cr.damage, buffPercentValue), ar, cr, turn);
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
