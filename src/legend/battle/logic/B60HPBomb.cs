namespace legend.battle.logic
{
	/// <summary>
	/// The creator spends buffRangeValue percent of its MaxHP (keeping 1) and the receiver takes as much.
	/// </summary>
	public class B60HPBomb : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			int damage = MathHelper.Percentage(buffCreator.cAttribute.value[CharAttrType.MaxHP], buffRangeValue);
			buffCreator.cAttribute.HP = System.Math.Max(1, buffCreator.cAttribute.HP - damage);
			HurtReceiver(damage, cr, ar, turn);
		}
	}
}
