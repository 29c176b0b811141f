namespace legend.battle.logic
{
	/// <summary>
	/// At each turn start its abnormal statuses are cured.
	/// </summary>
	public class P1021Cure : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (PassiveRules.Clear(buffReceiver, b => b.isAbnormalBuff(), ar, turn) > 0)
			{
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
