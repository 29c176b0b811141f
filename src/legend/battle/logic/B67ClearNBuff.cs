namespace legend.battle.logic
{
	/// <summary>
	/// Takes up to buffRangeValue of the receiver's good buffs away.
	/// </summary>
	public class B67ClearNBuff : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (RemoveReceiverBuffs(b => b.effectType == 1, buffRangeValue, cr, ar, turn) > 0)
			{
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
