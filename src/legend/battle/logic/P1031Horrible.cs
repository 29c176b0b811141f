namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it frightens the attacker dizzy.
	/// </summary>
	public class P1031Horrible : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.Give(this, BuffType.Dizzy, whoIsAttacking, cr, ar, turn);
		}
	}
}
