namespace legend.battle.logic
{
	/// <summary>
	/// Keeps cold (LessMpRecover) off its owner's side for the first turns of the battle (BuffFactory
	/// reads the marks).
	/// </summary>
	public class P1210ColdImmune : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => true);
		}
	}
}
