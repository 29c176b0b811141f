/*
 * Damage-storing buff. Each time its holder is hit, it adds that action's damage to beatenDamages.
 * When the buff is removed, it splits the stored total evenly across all living characters not on
 * the holder's team. A first pass counts those enemies and a second pass deals each one its share
 * with the Buff attribute type. Results go into the action when there is one, otherwise to the
 * start of the turn.
 */
using System.Collections.Generic;

namespace legend.battle.logic {
    /// <summary>
    /// 收集伤害并回吐
    /// </summary>
    public class B124SaveDamagesAndGiveBackToEnemies : Buff {
        public B124SaveDamagesAndGiveBackToEnemies() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.WhenBeHit;
            buffTip = "吸能";
        }

        /// <summary>
        /// Counts every hit in the action aimed at cr.receiverID across all OneTimeResults, so a
        /// multi-hit attack stores its full total.
        /// </summary>
        public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn) {
            using (var iterator = ar.oneTimeResultList.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    OneTimeResult otr = iterator.Current;
                    using (var iterator2 = otr.chResultList.GetEnumerator()) {
                        while (iterator2.MoveNext()) {
                            CharacterResult chr = iterator2.Current;
                            if (chr.receiverID == cr.receiverID) {
                                beatenDamages += chr.damage;
                            }
                        }
                    }
                }
            }
        }

        public override void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn) {
            List<Character> ChList = battleManager.GetCharacterList();
            // The divisor is fixed before any damage is dealt, so every living enemy gets the same
            // share even if earlier hits in the second loop kill someone.
            int num = 0;
            using (var iterator = ChList.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    Character ch = iterator.Current;
                    if (ch.IsDead) {
                        continue;
                    }
                    if (!ch.IsSameTeam(buffReceiver)) {
                        num++;
                    }
                }
            }

            if (num > 0) {
                using (var iterator = ChList.GetEnumerator()) {
                    while (iterator.MoveNext()) {
                        Character ch = iterator.Current;
                        if (ch.IsDead) {
                            continue;
                        }
                        if (!ch.IsSameTeam(buffReceiver)) {
                            // Integer division: 1000 stored across 3 enemies gives 333 each, and
                            // the remainder is dropped. With no living enemies, nothing is dealt
                            // and no result is sent.
                            int finalDamage = beatenDamages / num;
                            buffReceiver.BuffAttack(ch, finalDamage, ar, turn, AttributeType.Buff);
                            DoBuffResult dr = CreateDoBuffResult(buffReceiver, ch, finalDamage, cr);
                            dr.buff.buffTipApp = "-" + finalDamage;
                            dr.isDead = ch.IsDead;
                            // Removal can happen outside an action, in which case ar is null and
                            // the result is queued at the start of the turn instead.
                            if (ar != null) {
                                ar.buffResultAfterHitList.Add(dr);
                            } else if (turn != null) {
                                turn.AddBuffResultAtStart(dr);
                            }
                        }
                    }
                }
                CreateAndSendSimpleDoBuffResult(ar, turn, cr);
            }
        }
    }
}
