/*
 * Flat speed increase. It is flagged as an attribute buff on the Speed field, and its DoAttribute
 * adds buffRangeValue to the receiver's current Speed with no clamping or percentage scaling.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 速度增加绝对值
    /// </summary>
    public class B10SpeedUpAbs : Buff {
        public B10SpeedUpAbs() {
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
