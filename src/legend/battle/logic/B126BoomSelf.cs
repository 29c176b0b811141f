/*
 * Instant self-destruct. On creation it gives the receiver a skill in slot 3 and builds a Boom
 * order from it, aimed at every living character on the opposite side. That order is attached as a
 * child of the current action's order. The creator then deals its own full current HP to itself as
 * damage.
 */
using System.Collections.Generic;

namespace legend.battle.logic {
    /// <summary>
    /// 自爆
    /// </summary>
    public class B126BoomSelf : Buff {
        public B126BoomSelf() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "自爆";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            base.DoWhenCreated(cr, ar, turn);
            List<Character> ChList = battleManager.GetCharacterList();
            // Slot 3 must be filled before GetSkillBySlot reads it below.
            this.buffReceiver.AddSkill(SkillID.自爆ID, 3);
            // A negative position skips building the order, but the creator still loses its HP.
            if (buffReceiver.PosID >= 0) {
                Order order = new Order();
                order.characterID = buffReceiver.PosID;
                order.skillSlotID = 3;
                Skill skill = buffReceiver.GetSkillBySlot(order.skillSlotID, buffReceiver.isMirroring);
                List<int> tempEnemyList = new List<int>();
                using (var iterator = ChList.GetEnumerator()) {
                    while (iterator.MoveNext()) {
                        Character ch = iterator.Current;
                        // Targets only living characters on the side opposite the receiver
                        // (positions above 5 are the second side).
                        if (!ch.IsDead && (ch.PosID > 5) != (buffReceiver.PosID > 5)) {
                            tempEnemyList.Add(ch.PosID);
                        }
                    }
                }
                order.orderType = OrderType.Boom;
                // attackNowBuff links the order back to this buff.
                order.attackNowBuff = this;
                order.targets = tempEnemyList;
                // The child order is added only when there is at least one target.
                if (tempEnemyList != null && tempEnemyList.Count > 0) {
                    order.originalOrder = ar.order;
                    ar.order.childOrders.Add(order);
                }
            }
            // HP is read before BuffAttack so that the recorded damage equals the HP lost.
            int hp = buffCreator.cAttribute.HP;
            buffCreator.BuffAttack(buffCreator, hp, ar, turn, buffAttackAttributeType);
            DoBuffResult dr = CreateDoBuffResult(buffCreator, buffReceiver, hp, cr);
            dr.isDead = buffReceiver.IsDead;
            ar.buffResultAfterHitList.Add(dr);
        }
    }
}
