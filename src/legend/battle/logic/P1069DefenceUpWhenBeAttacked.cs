namespace legend.battle.logic
{
	/// <summary>
	/// Each hit taken raises defence once more.
	/// </summary>
	public class P1069DefenceUpWhenBeAttacked : StackingPassive
	{
		public P1069DefenceUpWhenBeAttacked()
			: base(CharAttrType.Defence)
		{
		}

		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Stack(cr, ar, turn);
		}
	}
}
