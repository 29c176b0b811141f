/*
 * Attribute buff with no trigger that subtracts buffRangeValue from current Strength as a flat
 * amount and clamps at zero; e.g. Strength 50 with a value of 80 ends at 0 rather than -30.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 物攻下降绝对值
    /// </summary>
    public class B12AttDownAbs : Buff {
        public B12AttDownAbs() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "-攻";
            attributeFieldType = AttributeFieldType.PhysicalAttack;
        }

        public override void DoAttribute() {
            buffReceiver.cAttribute.value[CharAttrType.Strength] -= buffRangeValue;
            if (buffReceiver.cAttribute.value[CharAttrType.Strength] < 0) {
                buffReceiver.cAttribute.value[CharAttrType.Strength] = 0;
            }
        }
    }
}
