namespace legend.battle.logic
{
	/// <summary>
	/// Its hit wipes the target's good buffs off.
	/// </summary>
	public class P1033WipoffBuff : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (PassiveRules.Clear(whoIsAttacked, b => !b.isDebuff() && !b.isAbnormalBuff(), ar, turn) > 0)
			{
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
