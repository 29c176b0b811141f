/*
 * Attribute buff with no trigger that raises current Intelligent by buffPercentValue percent of
 * base Intelligent; e.g. base 300 at 20 adds 60.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 增加智力Buff 
    /// </summary>
    public class B139IntelAdd : Buff {
        public B139IntelAdd() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "+智力";
            attributeFieldType = AttributeFieldType.MagicAttack;
        }

        public override void DoAttribute() {
            buffReceiver.cAttribute.value[CharAttrType.Intelligent] += MathHelper.Percentage(buffReceiver.cAttribute.baseValue[CharAttrType.Intelligent], buffPercentValue);

        }
    }
}
