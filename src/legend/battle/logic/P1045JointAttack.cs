namespace legend.battle.logic
{
	/// <summary>
	/// After its hit, a random ally joins in on the target with its normal attack.
	/// </summary>
	public class P1045JointAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Character ally = buffReceiver.GetAllyCharacterRandom();
			if (ally != null)
			{
				PassiveRules.HitBack(this, ally, whoIsAttacked, ar, turn);
			}
		}
	}
}
