/*
 * Damage reflection. When its holder is hit, it totals all damage the holder took across the whole
 * action and sends buffRangeValue percent of that total back at the attacker, using the skill's
 * attribute type. It then records the reflected amount for display.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 受到的伤害反弹
    /// </summary>
    public class B119DamageBounce : Buff {
        public B119DamageBounce() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            buffTip = "伤害反弹";
        }

        public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn) {
            // The attack attribute starts from the attacker's skill table and is replaced by the
            // CharacterResult's own attribute when cr is present.
            g.txt.TXTFactory.TXTskill skillTable = whoIsAttacking.GetSkill((int)cr.skillType, whoIsAttacking.isMirroring).skillTable;
            int attribute = skillTable.attrribute;
            if (cr != null) {
                attribute = cr.attribute;
            }
            buffAttackAttributeType = (AttributeType)attribute;
            int hue = 0;
            // Adds up every hit in every OneTimeResult of the action whose receiver matches
            // cr.receiverID, so a multi-hit skill is reflected in full.
            using (var iterator = ar.oneTimeResultList.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    OneTimeResult otr = iterator.Current;
                    using (var iterator2 = otr.chResultList.GetEnumerator()) {
                        while (iterator2.MoveNext()) {
                            CharacterResult chr = iterator2.Current;
                            if (chr.receiverID == cr.receiverID) {
                                hue += chr.damage;
                            }
                        }
                    }
                }
            }
            // Fixed-point percentage, truncated to int; e.g. 450 total damage at buffRangeValue 20
            // gives 90.
            hue = (int)((fix64)hue * (fix64)buffRangeValue / (fix64)100L);
            // The reflected amount is capped at the holder's MaxHP.
            if (hue > whoIsAttacked.cAttribute.value[CharAttrType.MaxHP]) {
                hue = whoIsAttacked.cAttribute.value[CharAttrType.MaxHP];
            }
            whoIsAttacked.BuffAttack(whoIsAttacking, hue, ar, turn, buffAttackAttributeType);
            CreateAndSendSimpleDoBuffResult(ar, null, cr);
            DoBuffResult dr = CreateDoBuffResult(whoIsAttacked, whoIsAttacking, cr.damage, cr, true);
            // The tip shows the reflected amount, while the result itself is built with cr.damage.
            dr.buff.buffTipApp = "-" + hue;
            dr.isDead = whoIsAttacking.IsDead;
            ar.buffResultAfterHitList.Add(dr);
        }
    }
}
