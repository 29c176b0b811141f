namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it hurts the attacker by buffPercentValue percent of the damage.
	/// </summary>
	public class P1008ThornHurtTarget : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.Strike(this, buffReceiver, whoIsAttacking, MathHelper.Percentage(PassiveRules.Taken(ar, buffReceiver.PosID, false), buffPercentValue), cr, ar, turn);
		}
	}
}
