/*
 * Attribute buff with no trigger that lowers current Defence by buffPercentValue percent of base
 * Defence and clamps the result at zero.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 防御下降Buff百分比
    /// </summary>
    public class B13DefDownPercent : Buff {
        public B13DefDownPercent() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "-防";
            attributeFieldType = AttributeFieldType.PhysicalDefence;
        }

        public override void DoAttribute() {
            // The reduction is taken from baseValue, so two such buffs at 30 remove 60 percent of
            // base rather than compounding; e.g. base 100 loses 30 each time.
            buffReceiver.cAttribute.value[CharAttrType.Defence] -= MathHelper.Percentage(buffReceiver.cAttribute.baseValue[CharAttrType.Defence], buffPercentValue);
            if (buffReceiver.cAttribute.value[CharAttrType.Defence] < 0) {
                buffReceiver.cAttribute.value[CharAttrType.Defence] = 0;
            }
        }
    }
}
