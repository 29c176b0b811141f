namespace legend.battle.logic
{
	/// <summary>
	/// A normal attack makes its owner's protect shield last one turn more.
	/// </summary>
	public class P1136ShieldOneMoreTurnAfterNormalAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Buff shield = buffReceiver.GetBuff(BuffType.ProtectShield);
			if (shield != null && !shield.isPermernent && ar.skill.slotID == 0 && doAR != ar)
			{
				doAR = ar;
				shield.duration++;
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
