namespace legend.battle.logic
{
	/// <summary>
	/// At each turn start its debuffs are washed off.
	/// </summary>
	public class P1032Purify : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (PassiveRules.Clear(buffReceiver, b => b.isDebuff(), ar, turn) > 0)
			{
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
