/*
 * An attribute buff that raises MaxHP only while the holder is in the front row.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// MaxHP up in the front row.
	/// </summary>
	public class P1091EnhanceMaxHPWhenInFirstRow : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			if (buffReceiver.IsInFrontRow())
			{
				PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.MaxHP, 1);
			}
		}

		/// <summary>
		/// Sets HP equal to the current MaxHP value, so the holder starts at full health.
		/// </summary>
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.HP = buffReceiver.cAttribute.value[CharAttrType.MaxHP];
		}
	}
}
