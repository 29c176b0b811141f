/*
 * Attribute buff with no trigger that raises four extra stats at once: defence and resistance
 * extras by buffRangeValue, and strength and intelligence extras by buffPercentValue.
 */
namespace legend.battle.logic {
	/// <summary>
	/// 巨像buff
	/// </summary>
	public class B111Giant : Buff{
		public B111Giant(){

		}

		public override void SetTriggerType() {
			triggerType = BuffTriggerType.NoTrigger;
			buffTip = "巨人化";
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			// All four are added as flat amounts; buffPercentValue is not passed through
			// MathHelper.Percentage here.
			buffReceiver.cAttribute.value[CharAttrType.DefenceExtra] += buffRangeValue;
			buffReceiver.cAttribute.value[CharAttrType.ResistenceExtra] += buffRangeValue;
			buffReceiver.cAttribute.value[CharAttrType.StrengthExtra] += buffPercentValue;
			buffReceiver.cAttribute.value[CharAttrType.IntelligentExtra] += buffPercentValue;
		}
	}
}
