/*
 * Instant summon. It scans the six slots of the creator's side for the first one that is empty or
 * holds a dead character. There it raises a new character by passing buffRangeValue and the slot
 * to RaiseNewCharacter, gives it scaled stats and full HP, and reports a Summon result. If all six
 * slots hold living characters, nothing is summoned.
 */
using System.Collections.Generic;

namespace legend.battle.logic {
    /// <summary>
    /// 创建随从
    /// </summary>
    public class B125SummonServant : Buff {
        public B125SummonServant() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "召唤随从";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            List<Character> ChList = battleManager.GetCharacterList();
            // Rounds the creator's position down to the first slot of its side: 7 / 6 * 6 = 6, so
            // slots 6 to 11 are scanned.
            int id = buffCreator.PosID / 6 * 6;
            for (int i = id; i < id + 6; i++) {
                if (ChList[i] != null && !ChList[i].IsDead) {
                    continue;
                } else {
                    Character ch = battleManager.RaiseNewCharacter(buffRangeValue, i);
                    // MaxHP, Strength, Defence, Intelligent and Resistence are each set to
                    // buffPercentValue percent of the creator's base values; e.g. base MaxHP 3000
                    // at 40 gives 1200.
                    ch.cAttribute.baseValue[CharAttrType.MaxHP] = MathHelper.Percentage(buffCreator.cAttribute.baseValue[CharAttrType.MaxHP], buffPercentValue);
                    ch.cAttribute.baseValue[CharAttrType.Strength] = MathHelper.Percentage(buffCreator.cAttribute.baseValue[CharAttrType.Strength], buffPercentValue);
                    ch.cAttribute.baseValue[CharAttrType.Defence] = MathHelper.Percentage(buffCreator.cAttribute.baseValue[CharAttrType.Defence], buffPercentValue);
                    ch.cAttribute.baseValue[CharAttrType.Intelligent] = MathHelper.Percentage(buffCreator.cAttribute.baseValue[CharAttrType.Intelligent], buffPercentValue);
                    ch.cAttribute.baseValue[CharAttrType.Resistence] = MathHelper.Percentage(buffCreator.cAttribute.baseValue[CharAttrType.Resistence], buffPercentValue);
                    // Critical, accuracy and dodge levels are copied unchanged instead of being
                    // scaled.
                    ch.cAttribute.baseValue[CharAttrType.CriticalRateLevel] = buffCreator.cAttribute.baseValue[CharAttrType.CriticalRateLevel];
                    ch.cAttribute.baseValue[CharAttrType.AccuracyLevel] = buffCreator.cAttribute.baseValue[CharAttrType.AccuracyLevel];
                    ch.cAttribute.baseValue[CharAttrType.DodgeLevel] = buffCreator.cAttribute.baseValue[CharAttrType.DodgeLevel];
                    // The summon starts at its new full MaxHP.
                    ch.cAttribute.HP = ch.cAttribute.baseValue[CharAttrType.MaxHP];
                    // The slot index i is passed as the result value, and the result's buff
                    // receiver is then pointed at the new character in that slot.
                    DoBuffResult dr = CreateDoBuffResult(buffCreator, buffReceiver, i, null, false);
                    dr.buff.buffReceiver = ch;
                    dr.buff.buffReceiver.PosID = i;
                    dr.buffResultType = BuffResultType.Summon;
                    ar.buffResultAfterHitList.Add(dr);
                    // Only one servant is summoned per creation.
                    break;
                }
            }
        }
    }
}
