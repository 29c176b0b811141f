/*
 * Attribute buff with no trigger that lowers current Resistence by buffRangeValue percent of base
 * Resistence; e.g. base 200 at 25 subtracts 50. Unlike the strength and defence debuffs, the
 * result is not clamped at zero.
 */
namespace legend.battle.logic {
    public class B118ReduceResistence : Buff {
        public B118ReduceResistence() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "-抗性";
        }

        public override void DoAttribute() {
            buffReceiver.cAttribute.value[CharAttrType.Resistence] -= MathHelper.Percentage(buffReceiver.cAttribute.baseValue[CharAttrType.Resistence], buffRangeValue);

        }
    }
}
