namespace legend.battle.logic
{
	/// <summary>
	/// Its hit turns the target's passives off.
	/// </summary>
	public class P1084DisableHisPassiveSkillsWhenHitHim : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			whoIsAttacked.passiveSkillEnabled = false;
			CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}
	}
}
