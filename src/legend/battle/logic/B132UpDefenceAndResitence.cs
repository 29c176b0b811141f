/*
 * Attribute buff with no trigger. On creation it stores buffRangeValue percent of the triggering
 * hit's cr.damage in resultValue, and DoAttribute adds that amount to both current Defence and
 * current Resistence.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 提高防御抗性
    /// </summary>
    public class B132UpDefenceAndResitence : Buff {
        public B132UpDefenceAndResitence() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            isAttributeBuff = true;
            buffTip = "防御抗性";
        }

        public override void DoAttribute() {
            buffReceiver.cAttribute.value[CharAttrType.Resistence] += resultValue;
            buffReceiver.cAttribute.value[CharAttrType.Defence] += resultValue;
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            base.DoWhenCreated(cr, ar, turn);
            // resultValue set here is exactly what DoAttribute adds; e.g. 400 damage at 25 adds
            // 100 to each stat.
            resultValue = MathHelper.Percentage(cr.damage, buffRangeValue);
        }
    }
}
