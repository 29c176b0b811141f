namespace legend.battle.logic
{
	/// <summary>
	/// Each ally killed raises attack once more.
	/// </summary>
	public class P1087AttackUpWhenAllieDies : StackingPassive
	{
		public P1087AttackUpWhenAllieDies()
			: base(CharAttrType.Strength)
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
