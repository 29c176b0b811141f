namespace legend.battle.logic
{
	/// <summary>
	/// buffPercentValue percent more damage on a target whose core stats sum higher.
	/// </summary>
	public class P1078DamageUpWhenTargetIsStronger : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (battleManager.GetCharacter(attrTheOther.posID).GetCompositeAttributeValue() > buffReceiver.GetCompositeAttributeValue())
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffPercentValue);
			}
		}
	}
}
