/*
 * Instant buff that damages the receiver by twice the creator's current Defence minus the
 * receiver's Defence, using the skill's attribute type. It writes the damage and the receiver's
 * updated state into the existing CharacterResult.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 防御力伤害加强。
    /// </summary>
    public class B150DefenceDamage : Buff {
        public B150DefenceDamage() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            base.DoWhenCreated(cr, ar, turn);
            buffAttackAttributeType = (AttributeType)ar.skill.skillTable.attrribute;

            //进行攻击
            int damage = buffCreator.cAttribute.value[CharAttrType.Defence] * 2 - buffReceiver.cAttribute.value[CharAttrType.Defence];
            cr.damage += damage;
            // When cr.breakBigShield is set, the damage still counts in cr.damage but no
            // BuffAttack is made.
            if (!cr.breakBigShield) {
                //受击者如果有大盾了，就吃大盾，暗盾，还是吃血.
                buffCreator.BuffAttack(buffReceiver, damage, ar, cr, turn, buffAttackAttributeType);
            }
            cr.isDead = buffReceiver.IsDead;
            cr.hp = buffReceiver.cAttribute.HP;
            cr.mp = buffReceiver.cAttribute.MP;
        }
    }
}
