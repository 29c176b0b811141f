namespace legend.battle.logic
{
	/// <summary>
	/// Each ally killed raises attack and defence once more.
	/// </summary>
	public class P1048AttackDefenceUpWhenAliesDie : StackingPassive
	{
		public P1048AttackDefenceUpWhenAliesDie()
			: base(CharAttrType.Strength, CharAttrType.Defence)
		{
		}

		public override void DoWhenAlliesBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!buffReceiver.IsDead)
			{
				Stack(cr, ar, turn);
			}
		}
	}
}
