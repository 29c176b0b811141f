namespace legend.battle.logic
{
	/// <summary>
	/// Raises the attack and defence of the ally in front of it.
	/// </summary>
	public class P1073EnhanceTheOneInFrontOfMe : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.Mark(this, buffReceiver.GetCharacterInFrontOf());
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			PassiveRules.Raise(this, c.cAttribute, CharAttrType.Strength, 1);
			PassiveRules.Raise(this, c.cAttribute, CharAttrType.Defence, 1);
		}
	}
}
