namespace legend.battle.logic
{
	/// <summary>
	/// Each hit taken raises speed once more.
	/// </summary>
	public class P1007SpeedUpWhenBeHit : StackingPassive
	{
		public P1007SpeedUpWhenBeHit()
			: base(CharAttrType.Speed)
		{
		}

		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Stack(cr, ar, turn);
		}
	}
}
