namespace legend.battle.logic
{
	/// <summary>
	/// No healing reaches the receiver.
	/// </summary>
	public class B77BeHealedForbiden : Buff
	{
		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.RecoveryFactor] = 0;
		}
	}
}
