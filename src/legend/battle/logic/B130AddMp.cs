/*
 * Instant MP gain, the counterpart of the drain buff. FIRE receivers get buffPercentValue and
 * others get buffRangeValue, both as flat MP through RecoverMP. The result uses the creator on
 * both sides and reports resultValue.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 增加魔法
    /// </summary>
    public class B130AddMp : Buff {
        public B130AddMp() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            base.DoWhenCreated(cr, ar, turn);
            if (buffReceiver.cAttribute.Element == CharacterElement.FIRE) {
                this.resultValue = buffPercentValue;
            }
            else {
                resultValue = buffRangeValue;
            }
            this.buffReceiver.RecoverMP(resultValue);
            DoBuffResult doBuffResult = CreateDoBuffResult(buffCreator, buffCreator, resultValue, cr);
            ar.buffResultAfterHitList.Add(doBuffResult);
        }
    }
}
