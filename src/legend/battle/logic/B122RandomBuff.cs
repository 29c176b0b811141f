/*
 * Instant buff that picks one of three effects from a roll on the battle's random generator. It
 * either restores buffRangeValue MP, grants the receiver an extra move, or heals the receiver by
 * buffPercentValue percent of its MaxHP.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 随机Buff
    /// </summary>
    public class B122RandomBuff : Buff {
        public B122RandomBuff() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "随机Buff";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            // The roll is split into bands of 100: below 100, below 200, and everything else.
            int rand = battleManager.GetRandomG().nextInt(0, 300);
            if (rand < 100) {
                //状态一
                buffReceiver.RecoverMP(buffRangeValue);
                CreateAndSendSimpleDoBuffResult(ar, turn, cr);
                DoBuffResult dr = CreateDoBuffResult(buffReceiver, buffReceiver, buffRangeValue, cr);
                dr.buff.buffTipApp = "+" + buffRangeValue;
                ar.buffResultAfterHitList.Add(dr);
            } else if (rand < 200) {
                //状态二
                battleManager.SetExtraNextMove(buffReceiver.PosID);
                CreateAndSendSimpleDoBuffResult(ar, turn, cr);
            } else {
                //状态三
                int value = 0;
                // Example: MaxHP 1500 at buffPercentValue 20 plans a heal of 300.
                int recoverhp = MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.MaxHP], buffPercentValue);
                // The heal goes through buffCreator.Heal, and its return value, not recoverhp, is
                // what gets reported.
                value = buffCreator.Heal(buffReceiver, recoverhp, ar, cr, turn);
                CreateAndSendSimpleDoBuffResult(ar, turn, cr);
                DoBuffResult dr = CreateDoBuffResult(buffCreator, buffReceiver, value, cr);
                dr.buff.buffTipApp = "-" + value;
                ar.buffResultAfterHitList.Add(dr);
            }
        }
    }
}
