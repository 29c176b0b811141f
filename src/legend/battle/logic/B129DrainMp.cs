/*
 * Instant buff that drains the receiver's MP on creation. Receivers with the FIRE element lose
 * buffPercentValue and all others lose buffRangeValue, both used as flat amounts. The reported
 * result carries 0 as its value.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 消耗魔法
    /// </summary>
    public class B129DrainMp : Buff {
        public B129DrainMp() {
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
            this.buffReceiver.ConsumeMP(resultValue);
            DoBuffResult doBuffResult = CreateDoBuffResult(buffCreator, buffReceiver, 0, cr);
            ar.buffResultAfterHitList.Add(doBuffResult);
        }
    }
}
