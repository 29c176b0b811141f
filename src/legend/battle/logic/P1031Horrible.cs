namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it frightens the attacker dizzy.
	/// </summary>
	public class P1031Horrible : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.Dizzy, whoIsAttacking, buffRangeValue, cr, ar, turn);
		}
	}
}
