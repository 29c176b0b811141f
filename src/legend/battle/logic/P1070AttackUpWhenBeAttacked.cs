namespace legend.battle.logic
{
	/// <summary>
	/// Each hit taken raises attack once more.
	/// </summary>
	public class P1070AttackUpWhenBeAttacked : StackingPassive
	{
		public P1070AttackUpWhenBeAttacked()
			: base(CharAttrType.Strength)
		{
		}

		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Stack(cr, ar, turn);
		}
	}
}
