/*
 * Passive speed buff. SetTriggerType marks it as an attribute buff on the Speed field, and
 * DoAttribute adds buffRangeValue to the receiver's current Speed value, never to baseValue.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 速度增加Buff
    /// </summary>
    public class B107SpeedUp : Buff {
        public B107SpeedUp() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "+速";
            attributeFieldType = AttributeFieldType.Speed;
        }

        public override void DoAttribute() {
            buffReceiver.cAttribute.value[CharAttrType.Speed] += buffRangeValue;
        }
    }
}
