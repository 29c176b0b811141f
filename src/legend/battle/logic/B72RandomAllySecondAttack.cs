namespace legend.battle.logic
{
	/// <summary>
	/// A random living ally of the receiver moves once more.
	/// </summary>
	public class B72RandomAllySecondAttack : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Character ally = buffReceiver.GetAllyCharacterRandom();
			if (ally != null)
			{
				battleManager.SetExtraNextMove(ally.PosID);
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
