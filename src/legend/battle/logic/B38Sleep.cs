namespace legend.battle.logic
{
	/// <summary>
	/// Cannot act until its turns run out or a hit wakes it.
	/// </summary>
	public class B38Sleep : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.RemoveBuff(this, ar, cr, turn);
		}
	}
}
