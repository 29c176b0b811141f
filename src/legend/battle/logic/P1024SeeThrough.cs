namespace legend.battle.logic
{
	/// <summary>
	/// Sees through dodge passives and strong shields.
	/// </summary>
	public class P1024SeeThrough : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.CanSeeThrough = true;
		}
	}
}
