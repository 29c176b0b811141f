/*
 * Attribute buff with no trigger that subtracts buffRangeValue from current Defence as a flat
 * amount and clamps at zero, so Defence 20 minus 50 ends at 0.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 防御下降绝对值
    /// </summary>
    public class B14DefDownAbs : Buff {
        public B14DefDownAbs() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "-防";
            attributeFieldType = AttributeFieldType.PhysicalDefence;
        }

        public override void DoAttribute() {
            buffReceiver.cAttribute.value[CharAttrType.Defence] -= buffRangeValue;
            if (buffReceiver.cAttribute.value[CharAttrType.Defence] < 0) {
                buffReceiver.cAttribute.value[CharAttrType.Defence] = 0;
            }
        }
    }
}
