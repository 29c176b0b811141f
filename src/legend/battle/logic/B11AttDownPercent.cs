/*
 * Attribute buff with no trigger that lowers current Strength by buffPercentValue percent of base
 * Strength and clamps the result at zero.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 减低物攻百分比
    /// </summary>
    public class B11AttDownPercent : Buff {
        public B11AttDownPercent() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "-攻";
            attributeFieldType = AttributeFieldType.PhysicalAttack;
        }

        public override void DoAttribute() {
            // Example: base Strength 200 at 30 subtracts 60. If other buffs had already brought
            // the value down to 40, it would become -20 and is then set to 0.
            buffReceiver.cAttribute.value[CharAttrType.Strength] -= MathHelper.Percentage(buffReceiver.cAttribute.baseValue[CharAttrType.Strength], buffPercentValue);
            if (buffReceiver.cAttribute.value[CharAttrType.Strength] < 0) {
                buffReceiver.cAttribute.value[CharAttrType.Strength] = 0;
            }
        }
    }
}
