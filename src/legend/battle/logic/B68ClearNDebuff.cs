namespace legend.battle.logic
{
	/// <summary>
	/// Takes up to buffRangeValue of the receiver's debuffs away.
	/// </summary>
	public class B68ClearNDebuff : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (RemoveReceiverBuffs(b => b.isDebuff(), buffRangeValue, cr, ar, turn) > 0)
			{
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
