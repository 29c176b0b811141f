namespace legend.battle.logic
{
	/// <summary>
	/// At the battle's start links its owner with a random ally: HP changes of either are shared
	/// by their HP (Character.HpDelta).
	/// </summary>
	public class P1184LifeLink : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (skillTarget == null)
			{
				skillTarget = buffReceiver.GetAllyCharacterRandom();
				if (skillTarget != null)
				{
					CreateBuffSignDataOn(skillTarget);
					CreateAndSendSimpleDoBuffResult(ar, turn, cr);
				}
			}
		}
	}
}
